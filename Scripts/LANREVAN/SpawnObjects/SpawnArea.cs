using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// Add to a spawn area in the scene. Is the parent of spawn locations assigned to the same area.
    /// </summary>
    public class SpawnArea : MonoBehaviourBase
    {
        [Header("Spawn Area" , order=1) ]
        [HeaderInfo("Awake: assign itself to the assigned sceneAreas object", order=2)]
        [HeaderInfo("Add Spawn Location: adds a spawnlocation to the spawnlocations list and runtimeset if assigned", order=3)]
        [Space (order=4)]
        [SubHeader("Refrences GET", order=5)]
        [Tooltip("The scene areas component this area belongs to in the scene")]
        [SerializeField] SceneAreasReference sceneAreas;
        [Tooltip("The area type")]
        [SerializeField] protected SpawnAreaType spawnAreaType;
        [Tooltip("RuntimeSet containing this areas spawnlocations")]
        [SerializeField] SpawnLocationRuntimeSet spawnLocationsRuntimeSet;

        [SubHeader("Refrences SET", order=1)]
        [Space (order=0)]
        [Tooltip("List containing this areas spawnlocations")]
        [SerializeField] protected List<SpawnLocation> spawnLocations = new List<SpawnLocation>();
        
       
        
        /// <summary>
        /// Get the spawn area type
        /// </summary>
        /// <value>The spawn area type</value>
        public SpawnAreaType SpawnAreaType { get { DebugMessage.Log( debug, this, "Get spawnAreaType"); return spawnAreaType ; } }

        /// <summary>
        /// Get the spawn area spawnLocations
        /// </summary>
        /// <value>The spawn area spawnLocations</value>
        public List<SpawnLocation> SpawnLocations { get { DebugMessage.Log( debug, this, "Get spawnLocations"); return spawnLocations; } }

        
        
        /// <summary>
        /// assigns itself to the assigned sceneAreas object
        /// </summary>
        private void Awake()
        {
            try
            {
                // add this area
                DebugMessage.Log( debug, this, $"Add this area to sceneareas: {sceneAreas}");
                // Registering in Awake puts the area in the scene list before any Start runs. The
                // reference may resolve to a constant or to a shared variable. If its value is
                // null, the resulting exception is caught below.
                sceneAreas.value.AddArea(this);
            }
            catch
            {
                // The area then stays unregistered for the rest of the scene, since this class
                // does not try again.
                DebugMessage.LogError( true, this, "Cant add this area to sceneareas, no sceneareas target found" );
            }
        }

        /// <summary>
        /// Adds a spawnlocation to the spawnlocations list and runtimeset if assigned.
        /// </summary>
        /// <param name="target">The spawnlocation to add.</param>
        public void AddSpawnLocation( SpawnLocation target )
        {
            try
            {
                DebugMessage.Log( debug, this, "Add Spawn Location" );
                // A location already in the list is neither re-added nor pushed to the runtime set
                // a second time.
                if(!spawnLocations.Contains(target))
                {
                    // add the spawnlocation
                    spawnLocations.Add( target );

                    // sync with runtimeset if assigned
                    if(spawnLocationsRuntimeSet != null)
                    {
                        DebugMessage.Log( debug, this, $"Add spawn location to runtimeset: {spawnLocationsRuntimeSet}");
                        // The runtime set is optional. Without it the location is only reachable
                        // through SpawnLocations.
                        spawnLocationsRuntimeSet.Add( target );
                    }
                    else
                    {
                        DebugMessage.Log( debug, this, $"no spawn location runtimeset found, skipping add to runtimeset step");
                    }
                }
                else
                {
                    DebugMessage.LogWarning( debug, this, $"{target} was allready added to the spawnlocations list" );
                }

            }
            catch
            {
                // Always logged. Swallowing the exception keeps the calling location's Awake
                // running.
                DebugMessage.LogError( true, this, "Adding spawn location to spawnarea failed" );
            }
        }
    }
}
