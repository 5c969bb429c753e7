using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Add this to a save file's copyUtilities list so that saved StringVariable values are copied
    /// into the live variables.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/LoadUtilities/StringVariableValue")]
    /// <summary>
    /// SOObject that is used to load data from a file in the load file list and set its value into the target. 
    /// Both target and saved data have to be of the same variable type. 
    /// Also the variables have to be inherited of the variable SO specified of the String type.
    /// </summary>
    public class StringVariableValueLoadUtility : VariableValueLoadUtility<string, StringVariable> {}
}
