/*
 * Lets a field use either a fixed list of post-process profiles or a PostProcessProfileRuntimeSet.
 */
using System;
using UnityEngine.Rendering.PostProcessing;

namespace LANREVAN.ModularSetup
{
    [Serializable]
    public class PostProcessProfileRuntimeSetReference : RuntimeSetReference<PostProcessProfile, PostProcessProfileVariable, PostProcessProfileRuntimeSet> { }

}
