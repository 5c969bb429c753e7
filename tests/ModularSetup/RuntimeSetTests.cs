/*
 * Tests runtime set assets and the components around them. The first test follows how items are
 * added, queried, reordered and removed, and how the allowDoubles and clearOnEnable switches
 * behave. Other tests cover typed extras that activate objects and reset variables, and two-value
 * pair sets searched by either value. The last two cover components that fill or index a set and
 * containers that copy between a component and assets.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class RuntimeSetTests : Scene
    {
        static StringRuntimeSet Names(params string[] items)
        {
            var set = Asset<StringRuntimeSet>();
            set.SetItems(new List<string>(items));
            return set;
        }

        [Fact]
        public void SetCollectsQueriesAndEditsItsItems()
        {
            var set = Names("a");
            var other = Names("b", "a", "c");
            var item = Asset<StringVariable>();
            var index = Asset<IntVariable>();
            item.SetValue("d");

            // Trace without doubles: AddList gives a,b,c with the second "a" skipped, Add(item)
            // appends d, Add("a") is skipped, AddAtIndex gives a,x,b,c,d, SetAtIndex gives
            // y,x,b,c,d, and Remove("c") gives y,x,b,d.
            set.AddList(other);
            set.Add(item);
            set.Add("a");
            set.AddAtIndex("x", 1);
            set.SetAtIndex("y", 0);
            set.Remove("c");
            Assert.Equal(new[] { "y", "x", "b", "d" }, set.GetItems());

            // "b" is at index 2, and the calculated index is held until it is read into the
            // variable.
            set.CalculateItemIndex("b");
            set.GetCalculatedItemIndex(index);
            Assert.Equal(2, index.value);
            Get<IntReference>(set, "getIndex").value = 3;
            // getIndex 3 reads "d". RemoveAtIndex then removes index 2 ("b"), leaving y,x,d, so
            // the count read into index is 3.
            set.GetItemAtIndex(item);
            set.RemoveAtIndex(index);
            set.GetItemCount(index);
            Assert.Equal("d", item.value);
            Assert.Equal(3, index.value);
            Assert.True(set.Contains("x"));
            Assert.False(set.Contains("b"));

            set.GetRandom(item);
            Assert.Contains(item.value, set.GetItems());
            // Shuffling only reorders items, so the sorted contents stay d,x,y.
            set.ShuffleItems();
            Assert.Equal(new[] { "d", "x", "y" }, new SortedSet<string>(set.GetItems()));
            set.RemoveRange(0, 2);
            Assert.Equal(1, set.itemsCount);
            set.Clear();
            Assert.Empty(set.GetItems());
        }

        [Fact]
        public void DoublesAndEnableClearingFollowTheirSwitches()
        {
            var set = Names("a");
            // A duplicate "a" is ignored until allowDoubles is turned on; the next two adds then
            // bring the count to 3.
            set.Add("a");
            Get<BoolReference>(set, "allowDoubles").value = true;
            set.Add("a");
            set.AddAtIndex("a", 0);
            Assert.Equal(3, set.itemsCount);

            Set(set, "clearOnEnable", true);
            // Instantiate enables the copies. The copy with clearOnEnable set comes out empty, and
            // a set without it keeps its items.
            var kept = Object.Instantiate(Names("b"));
            var loaded = Object.Instantiate(set);

            Assert.Empty(loaded.GetItems());
            Assert.Equal(new[] { "b" }, kept.GetItems());
        }

        [Fact]
        public void SetExtrasSwitchObjectsAndResetVariables()
        {
            var objects = Asset<GameObjectRuntimeSet>();
            var a = new GameObject("a");
            var b = new GameObject("b");
            objects.SetItems(new List<GameObject> { a, b });
            var off = Asset<BoolVariable>();
            var lives = Asset<IntVariable>();
            Set(lives, "hasDefaultValue", true);
            Set(lives, "defaultValue", 3);
            var variables = Asset<VariableRuntimeSet>();
            variables.Add(lives);

            // off holds the default false, so every object in the set is deactivated.
            objects.SetGameObjectsActive(off);
            variables.ResetVariablesToDefault();

            Assert.False(a.activeSelf);
            Assert.False(b.activeSelf);
            Assert.Equal(3, lives.value);

            // EnableItems is expected to restore the default too, so lives goes from 1 back to 3.
            lives.SetValue(1);
            variables.EnableItems();
            Assert.Equal(3, lives.value);
        }

        [Fact]
        public void DoubleValueSetFindsAndRemovesPairsByEitherValue()
        {
            var clips = Asset<StringAudioClipDoubleValueRuntimeSet>();
            var click = AudioClip.Create("click", 10, 1, 10, false);
            var beep = AudioClip.Create("beep", 10, 1, 10, false);
            // Each clip is paired with two keys, so lookups and removals by clip must choose
            // between matches.
            foreach (var (name, clip) in new[] { ("a", click), ("b", beep), ("c", click), ("d", beep) })
            {
                var pair = new StringAudioClipDoubleValue();
                pair.Setup(name, clip);
                clips.Add(pair);
            }
            var result = Asset<StringAudioClipDoubleValueVariable>();
            var key = Asset<StringVariable>();
            key.SetValue("b");

            clips.SetGetItemResultTarget(result);
            clips.GetItem(key);
            Assert.Equal(beep, result.value.value2);
            // A lookup by clip returns the first matching pair: "a", not "c".
            clips.GetItem(click);
            Assert.Equal("a", result.value.value1);

            // Removing by a key that no pair has leaves all 4 pairs.
            clips.RemoveDoubleByValue1("zzz");
            clips.RemoveAllDoubleByValue1("zzz");
            Assert.Equal(4, clips.itemsCount);
            // Removing "c" leaves a, b and d, removing all beep pairs leaves a, and removing one
            // click pair empties the set.
            clips.RemoveDoubleByValue1("c");
            clips.RemoveAllDoubleByValue2(beep);
            clips.RemoveDoubleByValue2(click);
            Assert.Empty(clips.GetItems());
        }

        [Fact]
        public void ComponentsFillAndReadSetsByListAndIndex()
        {
            var set = Asset<GameObjectRuntimeSet>();
            var old = new GameObject("old");
            var a = new GameObject("a");
            var b = new GameObject("b");
            set.Add(old);
            var filler = Add<AddGameObjectListToRuntimeSet>("filler", f =>
            {
                Get<BoolReference>(f, "clearRuntimeSetOnAdd").value = true;
                Get<List<GameObject>>(f, "items").AddRange(new[] { a, b, a });
            });
            var atIndex = Add<GameObjectRuntimeSetAtIndex>("at index", c => Set(c, "runtimeSet", set));
            var picked = Asset<GameObjectVariable>();

            // clearRuntimeSetOnAdd drops "old" first, and the repeated "a" is not added twice,
            // giving a,b.
            filler.AddToRuntimeSet(set);
            Assert.Equal(new[] { a, b }, set.GetItems());

            // Inserting at the default index 0 gives old,a,b, and after the read and the write at
            // index 1 the list is old,old,b. Index 2 then reads b.
            atIndex.AddAtIndex(old);
            atIndex.GetAtIndex();
            atIndex.SetAtIndex(1);
            Get<IntReference>(atIndex, "index").value = 2;
            atIndex.GetAtIndex(picked);
            Assert.Equal(new[] { old, old, b }, set.GetItems());
            Assert.Equal(b, picked.value);
        }

        [Fact]
        public void ContainersCopyTheirContentToAndFromAssets()
        {
            var container = Add<IntContainer>("holder");
            var number = Asset<IntVariable>();
            number.SetValue(4);
            var list = Add<TransformsContainer>("list");
            var set = Asset<TransformRuntimeSet>();
            var listVariable = Asset<TransformsContainerVariable>();
            listVariable.SetValue(list);
            var point = Asset<TransformVariable>();
            point.SetValue(new GameObject("point").transform);

            // SetTarget copies 4 into the container, and GetTarget copies it back after the
            // variable is zeroed.
            container.SetTarget(number);
            number.SetValue(0);
            container.GetTarget(number);
            // Adding through the variable reaches the container it holds, so GetTargets copies
            // that single point into the set.
            listVariable.Add(point);
            list.GetTargets(set);
            list.AddTarget(list.transform);
            // Setting from an empty set replaces the content, dropping the transform added just
            // before.
            list.SetTargets(Asset<TransformRuntimeSet>());

            Assert.Equal(4, number.value);
            Assert.Equal(4, container.Content);
            Assert.Equal(new[] { point.value }, set.GetItems());
            Assert.Empty(list.content.value);
        }
    }
}
