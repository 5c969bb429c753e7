using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// Reference class that allows for using either a constant or a scriptable object variable like "SceneAreas" in the editor.
    /// </summary>
    [System.Serializable]
    public class SceneAreasReference : Reference<SceneAreas, SceneAreasVariable>{}

    /// <summary>
    /// Reference class that allows for using either a constant or a scriptable object variable like "SpawnArea" in the editor.
    /// </summary>
    [System.Serializable]
    public class SpawnAreaReference : Reference<SpawnArea, SpawnAreaVariable>{}
    
    /// <summary>
    /// Reference class that allows for using either a constant or a scriptable object variable like "SpawnLocationType" in the editor.
    /// </summary>
    [System.Serializable]
    public class SpawnLocationTypeReference : Reference<SpawnLocationType, SpawnLocationTypeVariable>{}
    
    /// <summary>
    /// Reference class that allows for using either a constant or a scriptable object variable like "SpawnObject" in the editor.
    /// </summary>
    [System.Serializable]
    public class SpawnObjectReference : Reference<SpawnObject, SpawnObjectVariable>{}
}
