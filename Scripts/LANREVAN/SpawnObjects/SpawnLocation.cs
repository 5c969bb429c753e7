using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    /// <summary>
    /// Add to each spawnlocation, is the child of a spawn area in the same level.
    /// </summary>
    public class SpawnLocation : MonoBehaviourBase
    {
        
        [Header("Spawn Locations", order=0)]
        [HeaderInfo("Awake: assign itself to the assigned Area object", order=1)]
        [HeaderInfo("Spawn Object: used to spawn objects to this spawnlocation", order=2)]
        [Space (order=3)]
        [SubHeader("Refrences SET", order=4)]
        [Tooltip("Was the object allready replaced once before?")]
        [SerializeField][ReadOnly] internal bool objectReplaced;
        /// <summary>
        /// When true, the objectReplaced lock below is ignored and the location can be spawned into
        /// any number of times.
        /// </summary>
        [SerializeField] BoolReference allowReuseOfSpawnLocation;
        [Tooltip("The current object in the spawnlocation, to be replaced upon spawn")]
        [SerializeField] GameObjectReference currentObject;
        
        [SubHeader("Refrences GET", order=1)]
        [Space (order=0)]
        [Tooltip("The transform to spawn the object to")]
        [SerializeField] Transform spawnTransform;

        [Tooltip("The types of object able to spawn to this location")]
        [SerializeField] protected List<SpawnLocationType> spawnLocationTypes = new List<SpawnLocationType>();
        [HeaderInfo("The area that contains this spawn location, when left empty the component will search for the spawn area (this is not recomended)")]
        [SerializeField] SpawnArea spawnArea;
        
        [Space]
        [SubHeader("Events")]
        [SerializeField] UnityEvent onBeforeSpawnObject;
        [SerializeField] UnityEvent onSpawnedObject;

        /// <summary>
        /// Get the spawnLocationTypes list.
        /// </summary>
        /// <value>The spawnLocationTypes list</value>
        public List<SpawnLocationType> SpawnLocationTypes { get { DebugMessage.Log( debug, this, "Get spawnLocationTypes"); return spawnLocationTypes ; } }
        
           /// <summary>
        /// assigns itself to the assigned Area object.
        /// </summary>
        private void Awake()
        {
            // A location with no types is never registered, so it is absent from the area's list
            // and runtime set.
            if(spawnLocationTypes.Count == 0)
            {
                DebugMessage.LogError( true, this, "No spawnlocationtypes assigned" );
                return;
            }
            
            // look for spawnarea if none assigned
            if(spawnArea == null)
            {
                // An area assigned in the inspector takes precedence over the parent search.
                GetSpawnArea();
            }
            
            // add this location
            try
            {
                DebugMessage.Log( debug, this, "Add location to spawnArea" );
                // Throws when the search found nothing. The catch keeps Awake from failing.
                spawnArea.AddSpawnLocation(this);
            }
            catch(System.NullReferenceException)
            {
                DebugMessage.LogError( true, this, "Cant add this spawn location to spawn area, no area is assigned" );
            }
        }

        /// <summary>
        /// seeks the closest spawn area in the spawn locations parent.
        /// </summary>
        private void GetSpawnArea()
        {
            try
            {
                 Transform target = this.transform;
                 // The search starts at the parent, so a SpawnArea on this same GameObject is
                 // never found. Past the root, parent is null and GetComponent throws. The catch
                 // then leaves spawnArea null.
                 while(spawnArea == null)
                 {
                    target = target.parent;
                    spawnArea = target.GetComponent<SpawnArea>();
                 }
            }
            catch
            {
                DebugMessage.LogError( true, this, "Cant find a SpawnArea" );
            }
        }

        /// <summary>
        /// Gets the spawnlocations current gameobject stored.
        /// </summary>
        /// <param name="target">The target to store the object</param>
        public void GetCurrentObject(GameObjectVariable target)
        {
            try
            {
                DebugMessage.Log( debug, this, "Get Current Object" );
                target.value = currentObject.value;
            }
            catch(System.Exception exception)
            {
                DebugMessage.LogWarning( debug, this, $"Can't Get Current Object: {exception}");
            }
        }

        /// <summary>
        /// Spawns a gameobject in this spawnLocation, destroying the current object first when replace is set, if the location may still be used
        /// </summary>
        /// <param name="target">The target to spawn to this location</param>
        /// <param name="replace">Replace the object currently spawned in this location</param>
        public void SpawnObject(GameObject target, bool replace)
        {
            if(target != null)
            {
               DebugMessage.Log( debug, this, $"Spawn Object {target}" );
            }
            else
            {
                DebugMessage.Log( debug, this, $"Despawn object" );
            }

            // Raised on every call, including despawns and spawns that are then refused.
            onBeforeSpawnObject.OnInvoke(this);

           // With reuse off, only a spawn made with replace locks the location. Example: a spawn
           // with replace false, then one with replace true, and any third call is refused.
           if(allowReuseOfSpawnLocation.value || !objectReplaced)
           {
                // Without replace the old object stays in the scene. currentObject is overwritten
                // below, so the location no longer tracks it.
                if(replace && currentObject.value != null)
                {
                    DebugMessage.Log( debug, this, $"Destroy object({currentObject.value}) currently in spawn location");
                    Destroy(currentObject.value);
                }

                // A null target is a despawn. With replace, the current object was already
                // destroyed above. The after-event and objectReplaced are left untouched.
                if(target == null)
                {
                    DebugMessage.LogWarning( debug, this, "No object assigned, cant spawn OR despawnobject" );
                    return;
                }
                
                // instantiate and store current spawn location object
                currentObject.value = Instantiate(target, spawnTransform.position, spawnTransform.rotation, this.gameObject.transform);
                
                // track replacement
                objectReplaced = replace;

                
                // Raised only after an object was actually instantiated.
                onSpawnedObject.OnInvoke(this);
                DebugMessage.Log( debug, this, $"Object({currentObject.value}) placed succesfully in spawn position" );
           }
           else
           {
                DebugMessage.LogError( true, this, $"Cant spawn Object in spawnlocation: {this} an object was allready placed. ABORT SPAWN");
           }
        }
    }
}
