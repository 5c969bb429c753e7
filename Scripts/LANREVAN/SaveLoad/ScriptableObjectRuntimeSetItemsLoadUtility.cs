using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Restores a whole ScriptableObjectRuntimeSet item list from saved data. Add it to a save
    /// file's copyUtilities list.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/LoadUtilities/ScriptableObjectRuntimeSetItems")]
    /// <summary>
    /// SOObject that is used to load data from a file in the load file list and set its value into the target. 
    /// Both target and saved data have to be of the same variable type. 
    /// Also the variables have to be inherited of the SORuntimeSetItems SO and of the base T type.
    /// </summary>
    public class ScriptableObjectRuntimeSetItemsLoadUtility : RuntimeSetItemsLoadUtility<ScriptableObjectBase, ScriptableObjectVariable, ScriptableObjectRuntimeSet> {}
}
