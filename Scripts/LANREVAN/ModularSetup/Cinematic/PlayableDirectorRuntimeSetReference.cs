/*
 * Serializable runtime set reference bound to PlayableDirector items, variables and sets.
 */
using UnityEngine.Playables;

namespace LANREVAN.ModularSetup.Cinematic
{
    [System.Serializable]
    public class PlayableDirectorRuntimeSetReference : RuntimeSetReference<PlayableDirector, PlayableDirectorVariable, PlayableDirectorRuntimeSet>
    {
    }
}
