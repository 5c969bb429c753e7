using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Add this to a save file's copyUtilities list so that saved FloatVariable values are copied
    /// into the live variables.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/LoadUtilities/FloatVariableValue")]
    /// <summary>
    /// SOObject that is used to load data from a file in the load file list and set its value into the target. 
    /// Both target and saved data have to be of the same variable type. 
    /// Also the variables have to be inherited of the variable SO specified of the Float type.
    /// </summary>
    public class FloatVariableValueLoadUtility : VariableValueLoadUtility<float, FloatVariable> {}
}
