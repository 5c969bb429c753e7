/*
 * Inspector attributes derived from PropertyAttribute for property drawers to read. Those that
 * take constructor arguments keep them in readonly fields.
 */
using UnityEngine;
using System;


/// <summary>
/// AllowMultiple lets one field carry several of these info lines.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field,
                       AllowMultiple = true, Inherited = true)]
public class HeaderInfoAttribute : PropertyAttribute
{
    public readonly string headerInfo;
    public HeaderInfoAttribute(string title)
    {
        this.headerInfo = title;
    }
}

[System.AttributeUsage(System.AttributeTargets.Field,
                       AllowMultiple = true, Inherited = true)]
public class TitleHeaderAttribute : PropertyAttribute
{
    public readonly string titleHeaderText;
    public TitleHeaderAttribute(string title)
    {
        this.titleHeaderText = title;
    }
}

/// <summary>
/// Has no AttributeUsage, so the C# defaults apply: any target and one instance per member.
/// </summary>
public class SubHeaderAttribute : PropertyAttribute
{
    public readonly string subHeaderTitle;
    public SubHeaderAttribute(string title)
    {
        this.subHeaderTitle = title;
    }
}

[System.AttributeUsage(System.AttributeTargets.Field,
                       AllowMultiple = true, Inherited = true)]
public class DepricatedAttribute : PropertyAttribute
{
    public readonly string titleHeaderText;
    public DepricatedAttribute(string title)
    {
        this.titleHeaderText = title;
    }
}

/// <summary>
/// Marker with no data, so its presence alone is what a drawer reacts to.
/// </summary>
public class ReadOnlyAttribute : PropertyAttribute
{ }

[System.AttributeUsage(System.AttributeTargets.Field,
                       AllowMultiple = true, Inherited = true)]
public class DoesInputExistAttribute : PropertyAttribute
{
    public readonly string message;

    public DoesInputExistAttribute()
    { }
}

[System.AttributeUsage(System.AttributeTargets.Field,
                       AllowMultiple = true, Inherited = true)]
public class CantBeEmptyMessageAttribute : PropertyAttribute
{
    public readonly string message;

    public CantBeEmptyMessageAttribute(string message)
    {
        // Only an exactly empty string gets the default text, and a null message stays null.
        if (message == "")
            this.message = "Dont forget to assign this value";
        else
            this.message = message;
    }
}

/// <summary>
/// Stores the name of another member as a string, together with the value it is compared against.
/// </summary>
public class ShowWithBoolAttribute : PropertyAttribute
{
    public readonly string boolName;
    public readonly bool comparedValue;

    public ShowWithBoolAttribute(string boolName, bool comparedValue)
    {
        this.boolName = boolName;
        this.comparedValue = comparedValue;
    }
}
