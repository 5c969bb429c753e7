/*
 * Variable asset holding a post-processing stack PostProcessProfile, creatable from the asset
 * menu.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{

    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/PostProcessProfile", order = -100)]
    public class PostProcessProfileVariable : Variable<UnityEngine.Rendering.PostProcessing.PostProcessProfile, PostProcessProfileVariable>
    {
    }
}
