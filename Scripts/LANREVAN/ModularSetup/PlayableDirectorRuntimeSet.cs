/*
 * Concrete runtime set asset for PlayableDirector components, built on the component runtime set,
 * serializable, and created from the ScriptableObjects asset menu.
 */
using UnityEngine.Playables;
using UnityEngine;


namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    [CreateAssetMenu(menuName = "ScriptableObjects//RuntimeSet/PlayableDirector", order = -99)]
    public class PlayableDirectorRuntimeSet : ComponentRuntimeSet<PlayableDirector, PlayableDirectorVariable, PlayableDirectorRuntimeSet> { }
}
