using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace LANREVAN.SaveLoad
{
    /// <summary>
    /// Add this to copyUtilities and fill its possibleAssets set. Only profiles present in that set
    /// can be restored, because they are matched by asset name.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SaveLoad/LoadUtilities/PostProcessProfileValue")]
    /// <summary>
    /// SOObject that is used to load data from a file in the load file list and set its value into the target. 
    /// Both target and saved data have to be of the same variable type. 
    /// Also the variables have to be inherited of the AssetVariable SO with type PostProcessProfile.
    /// </summary>
    public class PostProcessProfileAssetVariableValueLoadUtility : AssetVariableValueLoadUtility<PostProcessProfile, 
                                                                                                PostProcessProfileVariable, 
                                                                                                PostProcessProfileRuntimeSet, 
                                                                                                PostProcessProfileRuntimeSetReference> {}
}
