/*
 * Copies the target Text's string into a StringVariable through SetValue. TextExtended.GetText,
 * named in the header, does the same.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.UI;

namespace LANREVAN.UI.Extensions
{
    [RequireComponent(typeof(Text))]
    public class GetTextAsVariable : GetComponentAsVariable<Text>
    {
        [Header("DEPRICATED USE TEXT EXTENDED INSTEAD")]
        public string toshowheader;

        public void GetTextValue(StringVariable targetVariable)
        {
            DebugMessage.Log(debug, this, "Set target variable value to " + target.text);
            targetVariable.SetValue(target.text);
        }
    }
}
