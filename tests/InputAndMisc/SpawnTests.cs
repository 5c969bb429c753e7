/*
 * Exercises spawning. A SceneAreas component registers SpawnArea objects into a
 * SpawnAreaRuntimeSet, and each area gathers its typed SpawnLocation children. SpawnObjectsSystem
 * then places copies of a SpawnObject's prefab on locations whose area type and location type
 * match. The fixture shares one runtime set, one area type, one location type and a crate prefab
 * across its helpers. The tests check placement counts, the rounding of percentage amounts, how
 * Add, plain spawning and replacing differ, logged failures, and the helper assets.
 */
using System.Collections.Generic;
using System.Linq;
using LANREVAN.ModularSetup;
using LANREVAN.SpawnObjects;
using UnityEngine;
using Xunit;
using static Tests.InputAndMisc.Inspector;

namespace Tests.InputAndMisc
{
    public class SpawnTests : Scene
    {
        /// <summary>
        /// Numbers written into spawnType through Enum. Traced below with three spots: Fixed 2
        /// places 2, PercentUp 50 places 2, PercentDown 50 places 1.
        /// </summary>
        const int Fixed = 0, PercentUp = 1, PercentDown = 2;

        readonly SpawnAreaRuntimeSet areas;
        readonly SpawnAreaType room;
        readonly SpawnLocationType floor;
        readonly GameObject crate;

        /// <summary>
        /// Each test gets fresh assets; areas is the set that Level registers into and that each
        /// system reads through currentSpawnAreas.
        /// </summary>
        public SpawnTests()
        {
            areas = Asset<SpawnAreaRuntimeSet>();
            room = Asset<SpawnAreaType>("Room");
            floor = Asset<SpawnLocationType>("Floor");
            crate = new GameObject("Crate");
        }

        /// <summary>A level as a scene holds it: SceneAreas, an area of the given type, locations below it.</summary>
        SpawnLocation[] Level(SpawnAreaType areaType, params SpawnLocationType[][] locationTypes)
        {
            var level = new GameObject("Level");
            // The hierarchy is built while inactive and activated at the end, so the components
            // start up with every field already set.
            level.SetActive(false);
            var sceneAreas = level.AddComponent<SceneAreas>();
            Constant(sceneAreas, "clearRuntimeSetOnAwake", true);
            Set(sceneAreas, "currentSceneSpawnAreasRuntimeSet", areas);
            var area = Child(level, "Area").AddComponent<SpawnArea>();
            Constant(area, "sceneAreas", sceneAreas);
            Set(area, "spawnAreaType", areaType);
            var locations = locationTypes.Select((types, i) =>
            {
                var location = Child(area.gameObject, "Spot " + i).AddComponent<SpawnLocation>();
                // Each location sits at x equal to its index, so spawned objects can be told apart
                // by position.
                location.transform.position = new Vector3(i, 0, 0);
                Set(location, "spawnTransform", location.transform);
                location.SpawnLocationTypes.AddRange(types);
                return location;
            }).ToArray();
            level.SetActive(true);
            return locations;
        }

        /// <summary>
        /// A SpawnObject that targets room areas and floor locations, uses crate as its prefab, and
        /// has the given spawnType number and amount.
        /// </summary>
        SpawnObject Spawnable(int type, int amount)
        {
            var spawnObject = Asset<SpawnObject>();
            Constant(spawnObject, "spawnPrefab", crate);
            Enum(spawnObject, "spawnType", type);
            Constant(spawnObject, "spawnAmount", amount);
            spawnObject.SpawnAreaTypes.Add(room);
            spawnObject.SpawnLocationTypes.Add(floor);
            return spawnObject;
        }

        /// <summary>
        /// Spawned objects become children of their location, as the position checks below rely on,
        /// so the child count is the number placed there.
        /// </summary>
        static int Spawned(SpawnLocation location) => location.transform.childCount;

        [Fact]
        public void SpawnObjectFillsFreeLocationsOfTheSceneAndLocksThem()
        {
            var spots = Level(room, new[] { floor }, new[] { floor }, new[] { floor });
            var system = Asset<SpawnObjectsSystem>();
            Set(system, "currentSpawnAreas", areas);
            var crates = Spawnable(Fixed, 2);
            var variable = Asset<SpawnObjectVariable>();
            variable.value = crates;
            var onSpawn = Count(crates.OnSpawn);

            // Fixed 2 on three free floor spots: two spots get one crate each and are marked
            // objectReplaced, and OnSpawn fires once per call rather than once per object.
            system.SpawnObject(variable);

            Assert.Single(areas.GetItems());
            Assert.Equal(2, spots.Count(s => Spawned(s) == 1));
            var used = spots.Where(s => Spawned(s) == 1).ToArray();
            Assert.All(used, s => Assert.True(Get<bool>(s, "objectReplaced")));
            Assert.All(used, s => Assert.Equal(s.transform.position, s.transform.GetChild(0).position));
            var current = Asset<GameObjectVariable>();
            used[0].GetCurrentObject(current);
            Assert.Same(used[0].transform.GetChild(0).gameObject, current.value);
            Assert.Equal(1, onSpawn());

            // Only one spot is still free, so asking for two logs a message, places nothing and
            // leaves OnSpawn unfired.
            system.SpawnObject(crates);

            Assert.True(Logged("Not enough spawn locations found"));
            Assert.Equal(2, spots.Sum(Spawned));
            Assert.Equal(1, onSpawn());
        }

        [Fact]
        public void PercentagesRoundAddLeavesLocationsOpenAndReplaceSwapsTheirObjects()
        {
            var spots = Level(room, new[] { floor }, new[] { floor }, new[] { floor });
            var system = Asset<SpawnObjectsSystem>();
            Set(system, "currentSpawnAreas", areas);
            GameObject Current(SpawnLocation s) => Get<GameObjectReference>(s, "currentObject").value;

            // 50% of 3 rounded up is 2 and rounded down is 1, together 3; Add leaves
            // objectReplaced false on every spot.
            system.SpawnObjectAdd(Spawnable(PercentUp, 50));
            system.SpawnObjectAdd(Spawnable(PercentDown, 50));
            Assert.Equal(3, spots.Sum(Spawned));
            Assert.All(spots, s => Assert.False(Get<bool>(s, "objectReplaced")));

            var before = spots.Select(Current).Where(o => o != null).ToList();
            var set = Asset<SpawnObjectRuntimeSet>();
            set.Add(Spawnable(PercentDown, 100));
            // Replacing at 100%: after one frame the earlier objects compare equal to null under
            // Unity's equality, and every spot is marked replaced and holds a new current object.
            system.SpawnObjectSet(set);
            EngineHost.Frame();

            Assert.All(before, o => Assert.True(o == null));
            Assert.All(spots, s => Assert.True(Get<bool>(s, "objectReplaced") && Current(s) != null));
        }

        [Fact]
        public void AddWithoutReuseFillsEachLocationOnce()
        {
            var spots = Level(room, new[] { floor }, new[] { floor }, new[] { floor });
            var system = Asset<SpawnObjectsSystem>();
            Set(system, "currentSpawnAreas", areas);
            var crates = Spawnable(Fixed, 3);

            // Add leaves the locations free, so each round lays one more object on every location.
            for (int round = 1; round <= 5; round++)
            {
                system.SpawnObjectAdd(crates);
                Assert.All(spots, s => Assert.Equal(round, Spawned(s)));
            }
        }

        [Fact]
        public void OnlyTypedLocationsInMatchingAreasAreCandidates()
        {
            var wall = Asset<SpawnLocationType>("Wall");
            // The first spot has no types, which is logged and leaves it out of the area; the
            // second has only wall; the third has floor and wall.
            var spots = Level(room, new SpawnLocationType[0], new[] { wall }, new[] { floor, wall });
            Assert.True(Logged("No spawnlocationtypes assigned"));
            var area = spots[1].GetComponentInParent<SpawnArea>();
            Assert.Equal(spots.Skip(1), area.SpawnLocations);

            var system = Asset<SpawnObjectsSystem>();
            Set(system, "currentSpawnAreas", areas);
            // An asset with no area types and no areas logs instead of spawning.
            var typeless = Asset<SpawnObject>();
            system.SpawnObject(typeless);
            Assert.True(Logged("No area types or areas assigned"));

            var elsewhere = Spawnable(Fixed, 1);
            // Garden matches no registered area, so there are no candidate locations.
            elsewhere.SpawnAreaTypes[0] = Asset<SpawnAreaType>("Garden");
            system.SpawnObject(elsewhere);
            Assert.True(Logged("No Spawn Locations found"));

            var picked = Spawnable(Fixed, 1);
            // With the runtime set emptied, the area is given directly through the spawnAreas
            // list. Only the third spot has floor, so it alone gets the crate.
            areas.Clear();
            var reference = (SpawnAreaReference)AddElement(picked, "spawnAreas");
            reference.constantValue = area;
            system.SpawnObject(picked);
            Assert.Equal(new[] { 0, 0, 1 }, spots.Select(Spawned));

            // A new system without currentSpawnAreas logs, even though picked names its area
            // directly.
            Asset<SpawnObjectsSystem>().SpawnObject(picked);
            Assert.True(Logged("No currentspawnareas runtime set assigned"));
        }

        [Fact]
        public void SpawnObjectInPositionsSpawnsAtTheObjectsPositions()
        {
            var system = Asset<SpawnObjectsSystem>();
            // Fixed 2 against three explicit spawnPositions: the check below finds two clones at
            // distinct positions drawn from the three x values, with no scene locations involved.
            var crates = Spawnable(Fixed, 2);
            foreach (var x in new[] { 5f, 6f, 7f })
                ((Vector3Reference)AddElement(crates, "spawnPositions")).constantValue = new Vector3(x, 1, 0);
            var onSpawn = Count(crates.OnSpawn);

            system.SpawnObjectInPositions(crates);

            // Clones are found by the "Crate(" prefix that Unity gives instantiated copies.
            var clones = Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith("Crate(")).ToList();
            Assert.Equal(2, clones.Count);
            Assert.All(clones, c => Assert.Contains(c.position.x, new[] { 5f, 6f, 7f }));
            Assert.NotEqual(clones[0].position, clones[1].position);
            Assert.Equal(1, onSpawn());

            // 34% of 3 rounded down is 1 (1.02 floored), giving 3 clones in total.
            Enum(crates, "spawnType", PercentDown);
            Constant(crates, "spawnAmount", 34);
            system.SpawnObjectInPositions(crates);
            Assert.Equal(3, Object.FindObjectsOfType<Transform>().Count(t => t.name.StartsWith("Crate(")));

            Enum(crates, "spawnType", Fixed);
            // 4 exceeds the 3 positions, so the call only logs.
            Constant(crates, "spawnAmount", 4);
            system.SpawnObjectInPositions(crates);
            Assert.True(Logged("Not enough spawn locations found"));
        }

        [Fact]
        public void SpawnHelpersFindAreasObjectsRandomEntriesAndSwitchOnLocationType()
        {
            var spots = Level(room, new[] { floor });
            var areaVariable = Asset<SpawnAreaVariable>();
            var inside = Child(spots[0].gameObject, "Inside");
            var transformVariable = Asset<TransformVariable>();
            transformVariable.value = inside.transform;
            // Walks up from a transform inside a location to its enclosing SpawnArea. The crate
            // lies outside any area, so the value becomes null and a message is logged.
            areaVariable.SetValueToObjectSpawnArea(transformVariable);
            Assert.Same(spots[0].GetComponentInParent<SpawnArea>(), areaVariable.value);
            areaVariable.SetValueToObjectSpawnArea(crate.transform);
            Assert.Null(areaVariable.value);
            Assert.True(Logged("No Room Found"));

            var set = Asset<SpawnObjectRuntimeSet>();
            var only = Asset<SpawnObject>();
            set.Add(only);
            var random = Asset<SpawnObjectRandomEntry>();
            Set(random, "runtimeSet", set);
            var chosen = Asset<SpawnObjectVariable>();
            // With one entry in the set, GetRandom can only return that entry.
            random.GetRandom(chosen);
            Assert.Same(only, chosen.value);

            var wall = Asset<SpawnLocationType>("Wall");
            var current = Asset<SpawnLocationTypeVariable>();
            current.value = wall;
            var heard = new List<string>();
            var variableSwitch = Asset<SpawnLocationTypeVariableSwitch>();
            Link(variableSwitch, "variableTarget", current);
            // Wall appears in two cases, yet heard records it once, so only the first matching
            // case runs.
            foreach (var type in new[] { floor, wall, wall })
            {
                var option = AddElement(variableSwitch, "cases");
                Set(option, "option", type);
                Get<UnityEvent>(option, "onOption").AddListener(() => heard.Add("asset " + type.name));
            }
            var component = Add<SpawnLocationTypeSwitchComponent>("switch");
            var so = Asset<SpawnLocationTypeSwitchSO>();
            // The component and the ScriptableObject each wrap a SpawnLocationTypeSwitch with
            // floor and wall options.
            foreach (var owner in new object[] { component, so })
                foreach (var type in new[] { floor, wall })
                {
                    var option = AddElement(Get<SpawnLocationTypeSwitch>(owner, "switch"), "switchOptions");
                    Constant(option, "option", type);
                    Get<UnityEvent>(option, "onOption").AddListener(() => heard.Add(owner.GetType().Name + " " + type.name));
                }

            // The variable switch and the component read current (wall), while the SO is given
            // floor directly; each runs one matching option.
            variableSwitch.RunSwitch();
            component.RunSwitch(current);
            so.RunSwitch(floor);

            Assert.Equal(new[] { "asset Wall", "SpawnLocationTypeSwitchComponent Wall", "SpawnLocationTypeSwitchSO Floor" }, heard);
        }
    }
}
