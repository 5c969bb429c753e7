/*
 * Tests switches, for-each loops and deprecated loop components. Switch options are added by
 * reflection, as the inspector's list would add them, and the tests check that only the first
 * option matching the input fires. The for-each tests check the order of item and end events,
 * running over a different set, stopping partway and reading toggle state. The deprecated loops
 * must still run and log a deprecation warning.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.ForEach;
using LANREVAN.Profiles;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.ModularSetup
{
    public class SwitchAndLoopTests : Scene
    {
        /// <summary>Adds an option to a switch's list, as the inspector's + button does.</summary>
        static UnityEvent Option(object owner, ProfileType value) => Option<ProfileTypeRefrence>(Get<object>(owner, "switch"), r => r.value = value);

        /// <summary>
        /// Creates an element of the list's own element type through EngineHost.Create, lets the
        /// caller set its option reference, appends it, and returns its onOption so listeners can
        /// be attached.
        /// </summary>
        static UnityEvent Option<R>(object @switch, System.Action<R> set)
        {
            var options = Get<IList>(@switch, "switchOptions");
            var option = typeof(EngineHost).GetMethod("Create").MakeGenericMethod(options.GetType().GetGenericArguments()[0]).Invoke(null, null);
            set(Get<R>(option, "option"));
            options.Add(option);
            return Get<UnityEvent>(option, "onOption");
        }

        /// <summary>
        /// Empty subclasses close the generic switches over string so they can be created, the
        /// first as a plain object and the second as an asset.
        /// </summary>
        class TextSwitch : LANREVAN.ModularSetup.Switch.Switch<string, StringVariable, StringReference> { }
        class TextSwitchAsset : Switch<string, StringVariable, StringReference> { }

        [Fact]
        public void SwitchFiresOnlyTheFirstMatchingOption()
        {
            var a = Asset<ProfileType>("a");
            var b = Asset<ProfileType>("b");
            var component = Add<ProfileTypeSwitchComponent>("switch");
            var asset = Asset<ProfileTypeSwitchSO>();
            var fired = new List<string>();
            foreach (var (owner, name) in new (object, string)[] { (component, "component"), (asset, "asset") })
            {
                Option(owner, a).AddListener(() => fired.Add(name + " a"));
                Option(owner, b).AddListener(() => fired.Add(name + " b"));
                // A second option with the same value is added so the test can show that only the
                // first match fires.
                Option(owner, b).AddListener(() => fired.Add(name + " b again"));
            }
            var input = Asset<ProfileTypeVariable>();
            input.SetValue(b);

            component.RunSwitch(input);
            asset.RunSwitch(a);
            // An input that no option matches fires nothing.
            component.RunSwitch(Asset<ProfileType>("c"));

            Assert.Equal(new[] { "component b", "asset a" }, fired);
        }

        [Fact]
        public void TextSwitchesMatchEqualTextHeldApart()
        {
            var inner = EngineHost.Create<TextSwitch>();
            var asset = Asset<TextSwitchAsset>();
            var innerFired = Count(Option<StringReference>(inner, r => r.value = "open"));
            var assetFired = Count(Option<StringReference>(asset, r => r.value = "open"));
            // Building the input from characters gives a separate string instance, so a call on
            // each switch shows that options match by content.
            var input = new string("open".ToCharArray());

            inner.RunSwitch(input);
            asset.RunSwitch(input);

            Assert.Equal(1, innerFired());
            Assert.Equal(1, assetFired());
        }

        /// <summary>
        /// Points a runtime set reference at a set asset instead of its constant.
        /// </summary>
        static void Use<T, V, R>(RuntimeSetReference<T, V, R> reference, R set) where V : Variable<T, V> where R : RuntimeSet<T, V, R>
        {
            reference.useConstant = false;
            reference.variable = set;
        }

        [Fact]
        public void ForEachComponentRaisesEachItemThenTheEnd()
        {
            var set = Asset<GameObjectRuntimeSet>();
            var (a, b, c) = (new GameObject("a"), new GameObject("b"), new GameObject("c"));
            set.SetItems(new List<GameObject> { a, b, c });
            var other = Asset<GameObjectRuntimeSet>();
            other.Add(c);
            var current = Asset<GameObjectVariable>();
            var seen = new List<string>();
            var loop = Add<ForEachGameObjectComponent>("loop", l =>
            {
                var forEach = Get<ForEachGameObject>(l, "forEach");
                Use(Get<GameObjectRuntimeSetReference>(forEach, "targets"), set);
                forEach.currentItem.useConstant = false;
                forEach.currentItem.variable = current;
                Get<UnityEvent>(forEach, "onItem").AddListener(() => seen.Add(current.value.name));
                Get<UnityEvent>(forEach, "onForEach").AddListener(() => seen.Add("end"));
            });

            loop.OnForEach();
            // A set passed in is used in place of the configured targets, giving c then end.
            loop.OnForEach(other);
            // Stopping on item "a" ends the loop before "b", but the end event is still raised.
            Get<UnityEvent>(Get<ForEachGameObject>(loop, "forEach"), "onItem").AddListener(() => { if (current.value == a) loop.StopForEach(); });
            loop.OnForEach();

            Assert.Equal(new[] { "a", "b", "c", "end", "c", "end", "a", "end" }, seen);
        }

        [Fact]
        public void ForEachToggleHandsOnEachTogglesState()
        {
            var toggles = Asset<ToggleRuntimeSet>();
            foreach (var on in new[] { true, false })
                toggles.Add(Add<Toggle>("toggle", t => { t.isOn = on; t.interactable = !on; }));
            var isOn = new List<bool>();
            var loop = Add<ForEachToggleComponent>("toggles", l =>
            {
                var forEach = Get<ForEachToggle>(l, "forEach");
                Get<UnityEvent>(forEach, "onItem").AddListener(() =>
                    isOn.Add(Get<BoolReference>(forEach, "currentToggleIsOn").value && !Get<BoolReference>(forEach, "currentToggleIsInteractable").value));
            });

            loop.OnForEach(toggles);

            Assert.Equal(new[] { true, false }, isOn);
        }

        [Fact]
        public void DeprecatedLoopsStillRunAndWarn()
        {
            var set = Asset<GameObjectRuntimeSet>();
            set.SetItems(new List<GameObject> { new GameObject("a"), new GameObject("b") });
            var seen = new List<string>();
            LANREVAN.Depricated.ForEachGameObject loop = null;
            loop = Add<LANREVAN.Depricated.ForEachGameObject>("old loop", l =>
            {
                Set(l, "targetRuntimeSet", set);
                Get<UnityEvent>(l, "onItem").AddListener(() => seen.Add(loop.currentItem.value.name));
            });
            var frames = Add<LANREVAN.Depricated.ForEachFrame>("frames");
            var perFrame = Count(Get<UnityEvent>(frames, "onFrame"));

            loop.OnForEach();
            frames.OnForEach();
            EngineHost.Frames(3);
            frames.StopForEach();
            EngineHost.Frames(3);

            Assert.Equal(new[] { "a", "b" }, seen);
            // From start to stop the frame loop fires four times, and the three frames after the
            // stop add none.
            Assert.Equal(4, perFrame());
            // Starting twice and stopping within the same frame adds two calls in all, bringing
            // the total to 6.
            frames.OnForEach();
            frames.OnForEach();
            frames.StopForEach();
            EngineHost.Frames(3);
            Assert.Equal(6, perFrame());
            Assert.Contains(EngineHost.Warnings, w => w.Contains("[DEPRICATED use component version]On For Each"));
        }
    }
}
