using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Restores a whole StringRuntimeSet item list from saved data. Add it to a save file's
    /// copyUtilities list.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/LoadUtilities/StringRuntimeSet")]
    /// <summary>
    /// SOObject that is used to load data from a file in the load file list and set its value into the target. 
    /// Both target and saved data have to be of the same variable type. 
    /// Also the variables have to be inherited of the SORuntimeSet SO and of the String type.
    /// </summary>
    public class StringRuntimeSetItemsLoadUtility : RuntimeSetItemsLoadUtility<string, StringVariable, StringRuntimeSet> {}
}
