using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// Add this component to the scene to handle spawn areas within it.
    /// </summary>
    public class SceneAreas : MonoBehaviourBase
    {
        
        [Header("Scene Areas", order=0)]
        [HeaderInfo("Awake: clear the runtimeset if enabled", order=1)]
        [HeaderInfo("Add Area: adds the target area to the spawn areas list and the runtimeset if assigned", order=2)]
        [Space (order=3)]
        [SubHeader("Refrences GET", order=4)]
        [Tooltip("Clear the runtimeset when the level starts?")]
        [SerializeField] BoolReference clearRuntimeSetOnAwake;

        [Tooltip("The runtimeset containing the current scenes spawn areas")]
        [SerializeField] SpawnAreaRuntimeSet currentSceneSpawnAreasRuntimeSet;

        [SubHeader("Refrences SET", order=1)]
        [Space (order=0)]
        [Tooltip("The list containing the spawn areas for this scene")]
        [SerializeField] List<SpawnArea> spawnAreas = new List<SpawnArea>();

        /// <summary>
        /// Awake is called when this component is enabled for the first time
        /// </summary>
        public void Awake()
        {
            // if enabled, clear the runtimeset
            if(clearRuntimeSetOnAwake.value)
            {
                DebugMessage.Log( debug, this, $"clear scene spawn areas runtimeset");
                // The runtime set is an asset, so its contents outlive a scene. Clearing drops
                // areas left over from a previously loaded scene.
                currentSceneSpawnAreasRuntimeSet.Clear();

                // add any spawn area added to start
                foreach(SpawnArea area in spawnAreas)
                {
                    // Refill from the local list. It also holds areas whose own Awake ran AddArea
                    // before this one, so clearing does not lose them. With clearing off, the list
                    // is not copied into the set here.
                    currentSceneSpawnAreasRuntimeSet.Add(area);
                }
            }
        }

        /// <summary>
        /// Adds the target area to the spawn areas list and the runtimeset if assigned
        /// </summary>
        /// <param name="target">The area to be added</param>
        public void AddArea( SpawnArea target )
        {
            try
            {
                DebugMessage.Log( debug, this, "Add Spawn Area" );
                // Duplicates are rejected, so each area sits once in the list and goes into the
                // set only on its first add.
                if(!spawnAreas.Contains(target))
                {
                    // add the area
                    spawnAreas.Add( target );

                    // sync if assigned
                    if(currentSceneSpawnAreasRuntimeSet != null)
                    {
                        DebugMessage.Log( debug, this, $"Add spawn area to runtimeset: {currentSceneSpawnAreasRuntimeSet}");
                        currentSceneSpawnAreasRuntimeSet.Add( target );
                    }
                }
                else
                {
                    DebugMessage.LogWarning( debug, this, $"{target} was allready added to the sceneareas list" );
                }

            }
            catch
            {
                // Logged even with debug off. The exception is swallowed so the calling area's
                // Awake keeps running.
                DebugMessage.LogError( true, this, "Adding spawn area to sceneareas failed" );
            }
        }
    }
}
