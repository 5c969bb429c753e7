/*
 * Concrete runtime set asset for post-processing PostProcessProfile assets, created from the
 * ScriptableObjects asset menu without an explicit order.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/RuntimeSet/PostProcessProfile")]
    public class PostProcessProfileRuntimeSet : RuntimeSet<PostProcessProfile, PostProcessProfileVariable, PostProcessProfileRuntimeSet> { }
}
