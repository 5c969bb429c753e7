/*
 * Places copies of a SpawnObject's prefab into the scene. The public SpawnObject, SpawnObjectAdd
 * and SpawnObjectSet entry points all reach the private SpawnObject, differing in the replace flag
 * each hands on to SpawnLocation.SpawnObject. That method gathers candidate areas and keeps the
 * locations whose area type and location types match the target. It then fills a fixed count or a
 * rounded percentage of them at random and raises OnSpawn. SpawnObjectInPositions is a separate
 * path that instantiates the prefab straight at the target's raw SpawnPositions. Both list fields
 * are scratch state rebuilt on every private SpawnObject call.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/SpawnObjectSystem")]
    public class SpawnObjectsSystem : SystemBase
    {
        #region Exposed Fields

        /// <summary>
        /// currentSpawnAreas is the default area pool, used only when the target lists no
        /// SpawnAreas of its own.
        /// </summary>
        [Header("Spawn Object System", order = 0)]
        [HeaderInfo(
            "Spawn Object: check the currentspawnareas for overlap in type with the spawn object and spawn it to the chosen spawnlocation",
            order = 1)]
        [Space(order = 3)]
        [SubHeader("Refrences GET", order = 4)]
        [Tooltip("Runtimeset containing the current scenes spawn areas")]
        [SerializeField] private SpawnAreaRuntimeSet currentSpawnAreas;
        /// <summary>
        /// When true, locations already marked objectReplaced stay eligible, and in fixed-amount
        /// mode a drawn location stays in the list, so one location can receive several objects in
        /// a single call.
        /// </summary>
        [SerializeField] private BoolReference allowReuseOfSpawnLocations;
        #endregion

        #region Hidden Fields

        /// <summary>
        /// Cleared at the start of every private SpawnObject call, whose fixed amount is checked
        /// against this list's count.
        /// </summary>
        List<SpawnLocation> currentSpawnObjectSpawnLocations = new List<SpawnLocation>();
        /// <summary>
        /// Rebuilt at the start of each private SpawnObject call, from either the target's own
        /// SpawnAreas or the runtime set.
        /// </summary>
        private List<SpawnArea> _spawnAreas = new List<SpawnArea>();

        #endregion

        #region Custom Functions

        //Use this for UI/Events
        public void SpawnObject(SpawnObjectVariable target)
        {
            // Uses replace true, the same path as SpawnObject(SpawnObject).
            SpawnObject(target.value, true);
        }
        /// <summary>
        /// The Add overloads differ from SpawnObject only by passing replace false to each
        /// SpawnLocation.SpawnObject call.
        /// </summary>
        public void SpawnObjectAdd(SpawnObjectVariable target)
        {
            SpawnObjectAdd(target.value);
        }
        public void SpawnObjectAdd(SpawnObject target)
        {
            DebugMessage.Log(debug, this, $"SpawnObjectAdd");
            SpawnObject(target, false);
        }
        /// <summary>
        /// Ignores areas, location types and the reuse setting: positions are copied into a local
        /// list and drawn without repeats, so each entry is filled at most once per call.
        /// </summary>
        public void SpawnObjectInPositions(SpawnObject target)
        {
            DebugMessage.Log(debug, this, $"SpawnObjectInPositions {target}");
            List<Vector3> positions = new List<Vector3>();
            foreach (var position in target.SpawnPositions)
            {
                positions.Add(position.value);
            }

            // Stays 0 when the fixed-amount check against the positions fails, so nothing spawns
            // but OnSpawn still fires.
            int spawnAmount = 0;
            switch (target.spawnType)
            {
                case SpawnType.FixedAmount:
                    if (FixedAmountErrorMessages(target, positions.Count)) break;
                    spawnAmount = target.SpawnAmount.value;
                    break;
                case SpawnType.PercentageRoundDown:
                    // The percentage applies to the position count, for example 7 positions at 50%
                    // gives 3.5, which is 3 here and 4 for PercentageRoundUp. A zero or negative
                    // result spawns nothing.
                    spawnAmount = Mathf.FloorToInt(target.SpawnPositions.Count * (target.SpawnAmount.value / 100f));
                    break;
                case SpawnType.PercentageRoundUp:
                    spawnAmount = Mathf.CeilToInt(target.SpawnPositions.Count * (target.SpawnAmount.value / 100f));
                    break;
            }


            // Stops when the positions run out, so a percentage above 100 fills each one once.
            for (int i = 0; i < spawnAmount && positions.Count > 0; i++)
            {
                // The int overload of Random.Range excludes its upper bound, so the index is
                // always valid for the shrinking list.
                Vector3 position = positions[Random.Range(0, positions.Count)];
                GameObject spObject = Instantiate(target.SpawnPrefab.value, position, Quaternion.identity);
                spObject.transform.localRotation = new Quaternion(0, 0, 0, 0);
                positions.Remove(position);
                
            }
            target.OnSpawn.OnInvoke(this);
        }
        public void SpawnObject(SpawnObject target)
        {
            SpawnObject(target, true);
        }

        private void SpawnObject(SpawnObject target, bool replace)
        {
            DebugMessage.Log(debug, this, $"Spawn Object : {target}");

            // Explicit SpawnAreas alone pass this check, but an area is only scanned when its type
            // is in SpawnAreaTypes. A target with areas and no area types therefore ends at the
            // "No Spawn Locations" error.
            if (target.SpawnAreaTypes.Count == 0 && target.SpawnAreas.Count == 0)
            {
                DebugMessage.LogError(true, this, "No area types or areas assigned, ABORT");
                return;
            }

            currentSpawnObjectSpawnLocations.Clear();
            // Tracks the area being scanned so the catch can name it. It stays null if the failure
            // comes before the loop. A null entry in target.SpawnAreas also leaves it null, giving
            // the "spawn area is null" message.
            SpawnArea currentSpawnArea = null;
            try
            {
                // Inside the try, so an unassigned runtime set reaches the catch's message.
                _spawnAreas = new List<SpawnArea>(currentSpawnAreas.GetItems());
                // Explicit areas replace the runtime set's contents entirely rather than adding to
                // them.
                if (target.SpawnAreas.Count > 0)
                {
                    _spawnAreas.Clear();
                    foreach (var spawnArea in target.SpawnAreas)
                    {
                        _spawnAreas.Add(spawnArea.value);
                    }
                }

                foreach (SpawnArea spawnArea in _spawnAreas)
                {
                    currentSpawnArea = spawnArea;
                    if (target.SpawnAreaTypes.Contains(spawnArea.SpawnAreaType))
                    {
                        foreach (SpawnLocation spawnLocation in spawnArea.SpawnLocations)
                        {
                            // A location is added once for each of its types the target lists, so
                            // a location with two matching types appears twice. Duplicates count
                            // toward the percentage base and can be drawn again after one copy is
                            // removed. The warning also repeats once per matching type.
                            foreach (SpawnLocationType locationType in spawnLocation.SpawnLocationTypes)
                            {
                                if (target.SpawnLocationTypes.Contains(locationType))
                                {
                                    if (allowReuseOfSpawnLocations.value || !spawnLocation.objectReplaced)
                                    {
                                        currentSpawnObjectSpawnLocations.Add(spawnLocation);
                                    }
                                    else
                                    {
                                        DebugMessage.LogWarning(true,this,
                                        $"{spawnLocation} has allready been used");
                                    }
                                        
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception in the collection phase ends the call here without raising
                // OnSpawn. The messages are checked in order: missing runtime set, then unknown
                // area, then the exception itself.
                if (currentSpawnAreas == null)
                {
                    DebugMessage.LogError(true, this, "No currentspawnareas runtime set assigned. ABORT");
                }
                else if (currentSpawnArea == null)
                {
                    DebugMessage.LogError(true, this, $"Error when spawning {target} spawn area is null");
                }
                else
                DebugMessage.LogError(true, this, $"Error when spawning {target} in spawn area {currentSpawnArea}. {e}");
                return;
            }

            // Returns without raising OnSpawn, unlike SpawnObjectInPositions.
            if (currentSpawnObjectSpawnLocations.Count == 0)
            {
                DebugMessage.LogError(true, this,
                    $"No Spawn Locations found for spawnObject: {target}. ABORT SPAWNING");
                return;
            }

            DebugMessage.Log(debug, this, $"{currentSpawnObjectSpawnLocations.Count} spawnlocations found for spawnObject: {target}");
            

            if (target.spawnType == SpawnType.FixedAmount)
            {
                // The count checked here includes duplicate entries, so it can exceed the number
                // of distinct locations.
                if (FixedAmountErrorMessages(target, currentSpawnObjectSpawnLocations.Count)) return;
                
                DebugMessage.Log(debug, this, $"Fill {target.SpawnAmount.value} spawnpositions with {target}");

                int spawned = 0;
                // The i-- in the else branch retries the same slot, so a skipped entry does not
                // use up one of the SpawnAmount draws. Each retry removes an entry, so the Count
                // check below bounds the loop.
                for (int i = 0; i < target.SpawnAmount.value; i++)
                {
                    // Returning here skips OnSpawn, and objects already placed during this loop
                    // stay in the scene.
                    if (currentSpawnObjectSpawnLocations.Count == 0)
                    {
                        DebugMessage.LogError(true, this,
                            $"Not enough spawn locations for {target}, ABORT SPAWN");
                        return;
                    }

                    // With reuse on, the chosen entry stays in the list. With reuse off, it is
                    // removed once filled, so each location is drawn once.
                    SpawnLocation position =
                        currentSpawnObjectSpawnLocations[Random.Range(0,
                            currentSpawnObjectSpawnLocations.Count)];

                    if (allowReuseOfSpawnLocations.value || !position.objectReplaced)
                    {
                        position.SpawnObject(target.SpawnPrefab.value, replace);
                        spawned++;
                        if (!allowReuseOfSpawnLocations.value)
                        {
                            currentSpawnObjectSpawnLocations.Remove(position);
                        }
                    }
                    else
                    {
                        currentSpawnObjectSpawnLocations.Remove(position);
                        i--;
                    }
                }

                if (target.SpawnAmount.value != spawned)
                {
                    DebugMessage.LogError(true, this,
                        $"Not all objects could be spawned, not enough free spawnpositions for {target}");
                }
            }
            else if (target.spawnType == SpawnType.PercentageRoundDown || target.spawnType == SpawnType.PercentageRoundUp)
            {
                DebugMessage.Log(debug, this, $"Fill {target.SpawnAmount.value}% of spawnpositions with {target}");
                
                // Example: 10 locations at 25% gives 2.5, which becomes 3 for PercentageRoundUp
                // and 2 for PercentageRoundDown.
                float percentage = (float)target.SpawnAmount.value / 100;
                float calculated = currentSpawnObjectSpawnLocations.Count * percentage;
                int amount = (target.spawnType == SpawnType.PercentageRoundUp
                    ? Mathf.CeilToInt(calculated)
                    : Mathf.FloorToInt(calculated));

                // This can only be exceeded by a percentage above 100, for example 150% of 4
                // locations gives 6 and aborts. SpawnObjectInPositions instead caps at the
                // position count.
                if (amount > currentSpawnObjectSpawnLocations.Count)
                {
                    DebugMessage.LogError(true, this,
                        $"Not enough spawnpositions({currentSpawnObjectSpawnLocations.Count}) to spawn all objects({amount}) for spawnObject: {target}. ABORT SPAWING");
                    return;
                }

                // Draws come from a copy, and each pick is removed with RemoveAt, so no entry is
                // used twice in one call whatever the reuse setting.
                List<SpawnLocation> spawnLocationPool =
                    new List<SpawnLocation>(currentSpawnObjectSpawnLocations);

                for (int i = 0; i < amount; i++)
                {
                    int poolIndex = Random.Range(0, spawnLocationPool.Count);
                    spawnLocationPool[poolIndex].SpawnObject(target.SpawnPrefab.value, replace);
                    spawnLocationPool.RemoveAt(poolIndex);
                }
            }

            // Reached only when no earlier return fired.
            target.OnSpawn.OnInvoke(this);
        }

        /// <summary>
        /// Returns true when spawning must stop. The over-available check comes first, for example
        /// amount 5 with 3 available, and then a zero or negative amount is rejected.
        /// </summary>
        private bool FixedAmountErrorMessages(SpawnObject target, int available)
        {
            // Check for sufficient SpawnLocations and positive spawn Amount
            if (target.SpawnAmount.value > available)
            {
                DebugMessage.LogError(true, this,
                    $"Not enough spawn locations found for spawnObject: {target}" + ". ABORT SPAWNING");
                return true;
            }

            if (target.SpawnAmount.value <= 0)
            {
                DebugMessage.LogError(true, this, $"Spawn amount cant be 0 or negative for spawnObject: {target}" +
                                                  ". ABORT SPAWNING");
                return true;
            }

            // No errors, proceed
            return false;
        }

        /// <summary>
        /// Each item goes through the replace-true path. The collection phase already catches its
        /// own errors, but an exception from the filling phase reaches this catch and skips the
        /// remaining items.
        /// </summary>
        public void SpawnObjectSet(SpawnObjectRuntimeSet targets)
        {
            try
            {
                DebugMessage.Log(debug, this, $"Spawn Objects {targets}");
                foreach (SpawnObject so in targets.GetItems())
                {
                    SpawnObject(so);
                }
            }
            catch (System.Exception e)
            {
                DebugMessage.LogError(true, this, $"error in spawn objects: {e}");
            }
        }

        #endregion
    }
}
