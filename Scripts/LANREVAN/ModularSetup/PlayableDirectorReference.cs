/*
 * Lets a field use either a fixed PlayableDirector or a PlayableDirectorVariable.
 */
namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class PlayableDirectorReference : Reference<UnityEngine.Playables.PlayableDirector, PlayableDirectorVariable> { }

}
