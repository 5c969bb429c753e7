/*
 * Holds a PlayableDirector and gains ComponentVariable's GameObject, transform and layer helpers.
 */
using UnityEngine;
using UnityEngine.Playables;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/PlayableDirector", order = -100)]

    public class PlayableDirectorVariable : ComponentVariable<PlayableDirector, PlayableDirectorVariable>
    {
    }
}
