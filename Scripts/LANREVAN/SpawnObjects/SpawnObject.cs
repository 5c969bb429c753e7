using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// Contains all the data regarding a spawnobject, the actual gameobject, spawn types, spawn locations, events, etc. Should be accessed from the base classes methods.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/SpawnObject")]
    public class SpawnObject : ScriptableObjectBase
    {
        
        /// <summary>
        /// The prefab is a reference. It may be a constant or a shared variable. With a variable,
        /// every SpawnObject using it spawns whatever that variable holds at the time.
        /// </summary>
        [Header("Spawn Object" )]
        [Tooltip("The object to be spawned") ]
        [SerializeField] protected GameObjectReference spawnPrefab;
        [Tooltip("The type of spawn method") ]
        [SerializeField] internal SpawnType spawnType;
        [Tooltip("The amount of spawned objects or the percentage") ]
        [SerializeField] protected IntReference spawnAmount;
        
        /// <summary>
        /// The list getters return these lists themselves, not copies. A caller that edits them
        /// changes this asset for everyone using it.
        /// </summary>
        [Tooltip("In what spawn locations can this object be spawned")]
        [Space]
        [HeaderInfo("Use if an object has to be spawned in certain location types")]
        [SerializeField] protected List<SpawnLocationType> spawnLocationTypes = new List<SpawnLocationType>();

        [Tooltip("In what spawn areas can this object be spawned")]
        [HeaderInfo("Use if the object is to be spawned in specific spawn areas")]
        [SerializeField] protected List<SpawnAreaReference> spawnAreas = new List<SpawnAreaReference>();

        [HeaderInfo("Use if the object is to be spawned in certain area types areas")]
        [Tooltip("In what area types can this object be spawned")]
        [SerializeField] protected List<SpawnAreaType> spawnAreaTypes = new List<SpawnAreaType>();

        /// <summary>
        /// Each position is a reference, so it can follow a Vector3 variable changed at runtime.
        /// </summary>
        [Tooltip("In what positions can this object be spawned")]
        [Space]
        [HeaderInfo("Use SpawnSystem method:SpawnObjectInPositions to spawn in these positions")]
        [SerializeField] protected List<Vector3Reference> spawnPositions = new List<Vector3Reference>();

        
        /// <summary>
        /// Only stored and exposed through OnSpawn. This class never invokes it.
        /// </summary>
        [Space]
        [SubHeader("Events")]

        [SerializeField] protected UnityEvent onSpawn;

        /// <summary>
        /// Get the spawn prefab.
        /// </summary>
        /// <value>The spawn prefab</value>
        public GameObjectReference SpawnPrefab { get { DebugMessage.Log( debug, this, "Get spawnPrefab"); return spawnPrefab ; } }
        /// <summary>
        /// Get the spawn amount.
        /// </summary>
        /// <value>The spawn amount</value>
        public IntReference SpawnAmount { get { DebugMessage.Log( debug, this, "Get spawnAmount"); return spawnAmount; } }

        /// <summary>
        /// Get the spawn locationtypes.
        /// </summary>
        /// <value>The location types list.</value>
        public List<SpawnLocationType> SpawnLocationTypes { get { DebugMessage.Log( debug, this, "Get spawnLocationTypes"); return spawnLocationTypes; } }
        
        /// <summary>
        /// Get the spawn areas in which this object can spawn.
        /// </summary>
        /// <value>The list of spawn areas.</value>
        public List<SpawnAreaReference> SpawnAreas { get { DebugMessage.Log( debug, this, "Get spawnAreas"); return spawnAreas; } }
        
        /// <summary>
        /// Get the spawn areatypes.
        /// </summary>
        /// <value>The spawn areatypes.</value>
        public List<SpawnAreaType> SpawnAreaTypes { get { DebugMessage.Log( debug, this, "Get spawnAreaTypes"); return spawnAreaTypes; } }
        
        /// <summary>
        /// Get the spawn positions.
        /// </summary>
        /// <value>The spawn positions.</value>
        public List<Vector3Reference> SpawnPositions { get { DebugMessage.Log( debug, this, "Get spawnPositions"); return spawnPositions; } }

        /// <summary>
        /// Get the onSpawn event.
        /// </summary>
        /// <value>The onSpawn event.</value>
        public UnityEvent OnSpawn { get { DebugMessage.Log( debug, this, "Get onSpawn"); return onSpawn; } }
    }

   
}
