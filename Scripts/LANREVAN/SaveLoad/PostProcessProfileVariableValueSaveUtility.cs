using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Add this to a save file's saveUtilities list so that profile variables are written with the
    /// asset name the matching load utility looks up.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/SaveUtilities/PostProcessProfile")]
    /// <summary>
    /// SOObject that is used to create a string value from a target object. 
    /// The target object has to be of the variable type specified in the SO. 
    /// Also the variable object has to be inherited of the AssetVariable SO specified of the PostProcessProfile type.
    /// </summary>
    public class PostProcessProfileVariableValueSaveUtility : AssetVariableValueSaveUtility<PostProcessProfile, PostProcessProfileVariable>{}
}
