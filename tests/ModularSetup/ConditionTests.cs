/*
 * Checks that condition assets report _isMet from serialized fields set by name, as the inspector
 * would set them. The first test covers plain value comparisons. The second covers conditions that
 * read scene state: activity, layers, distance, runtime sets and an animator.
 */
using System.Collections.Generic;
using Assets.Scripts.ModularSetup.Conditions;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class ConditionTests : Scene
    {
        /// <summary>A condition asset with its serialized fields as the inspector sets them.</summary>
        static C Condition<C>(params (string field, object value)[] fields) where C : ConditionBase
        {
            // Fields are applied in the given order, so a later pair for the same field wins.
            var condition = Asset<C>();
            foreach (var (field, value) in fields) Set(condition, field, value);
            return condition;
        }

        [Fact]
        public void ValueConditionsCompareTheirReferenceWithTheirValue()
        {
            var five = Asset<IntVariable>();
            five.SetValue(5);
            var sprite = Sprite.Create(null, new Rect(), Vector2.zero);
            var material = new Material(Shader.Find("Standard"));
            var texture = new Texture2D(1, 1);
            var transform = new GameObject("t").transform;
            var go = new GameObject("go");

            Assert.True(Condition<BoolCondition>(("refrence", true), ("value", true))._isMet);
            // refrence is left at its default false, so comparing it with true fails; a bool
            // condition therefore tests equality.
            Assert.False(Condition<BoolCondition>(("value", true))._isMet);
            // variableRefrence holds 5 and is the left side of the check: 5 > 3 is met, while 5 <=
            // 3 on the next line is not.
            Assert.True(Condition<IntCondition>(("variableRefrence", five), ("value", 3), ("checkType", CheckType.BiggerThan))._isMet);
            Assert.False(Condition<IntCondition>(("variableRefrence", five), ("value", 3), ("checkType", CheckType.SmallerThanOrEqual))._isMet);
            // Both refrence and value are 3, so Unequal holds only because variableValue (5) takes
            // the place of value: 3 != 5.
            Assert.True(Condition<IntCondition>(("refrence", 3), ("variableValue", five), ("value", 3), ("checkType", CheckType.Unequal))._isMet);
            Assert.True(Condition<FloatCondition>(("refrence", 2f), ("value", 2f), ("checkType", CheckType.BiggerThanOrEqual))._isMet);
            Assert.False(Condition<FloatCondition>(("refrence", 2f), ("value", 2f), ("checkType", CheckType.SmallerThan))._isMet);
            // new string makes a separate instance, so a match shows that text is compared by
            // content; the next line shows the comparison is case-sensitive.
            Assert.True(Condition<StringCondition>(("refrence", "a"), ("value", new string('a', 1)))._isMet);
            Assert.False(Condition<StringCondition>(("refrence", "a"), ("value", "A"))._isMet);
            Assert.True(Condition<ColorCondition>(("refrence", Color.red), ("value", Color.red))._isMet);
            Assert.True(Condition<Vector3Condition>(("refrence", Vector3.one), ("value", Vector3.one))._isMet);
            Assert.True(Condition<SpriteCondition>(("refrence", sprite), ("value", sprite))._isMet);
            // The copied material has equal settings but is a different object, and the check
            // fails, so materials are compared by identity.
            Assert.False(Condition<MaterialCondition>(("refrence", material), ("value", new Material(material)))._isMet);
            Assert.True(Condition<TextureCondition>(("refrence", texture), ("value", texture))._isMet);
            Assert.False(Condition<TransformCondition>(("refrence", transform))._isMet);
            Assert.True(Condition<GameObjectCondition>(("refrence", go), ("checkType", CheckType.Unequal))._isMet);
            Assert.True(Condition<GameObjectCondition>(("refrence", go), ("value", go))._isMet);
        }

        [Fact]
        public void SceneConditionsReadObjectsSetsAndAnimators()
        {
            var on = new GameObject("on");
            var off = new GameObject("off");
            off.SetActive(false);
            off.layer = 3;
            var near = new GameObject("near").transform;
            // "on" sits at the origin, so the distance is sqrt(3²+4²) = 5. That is <= 5, and it is
            // written to currentDistance. At (6,0,0) the distance becomes 6 and the check fails.
            near.position = new Vector3(3, 4, 0);
            var animator = on.AddComponent<Animator>();
            animator.Play("Wave", 0, 0f, 0.5f);
            var playing = Condition<AnimatorPlayingStateCondition>(("refrence", animator));
            var objects = Asset<GameObjectRuntimeSet>();
            objects.SetItems(new List<GameObject> { on, off });
            var names = Asset<StringRuntimeSet>();
            names.Add("a");
            var contains = Condition<StringRuntimeSetContainesCondition>();
            Get<StringRuntimeSetReference>(contains, "runtimeSet").useConstant = false;
            Get<StringRuntimeSetReference>(contains, "runtimeSet").variable = names;
            Get<StringReference>(contains, "containsValue").value = "a";
            var inRange = Condition<InRangeCondition>(("refrence", on.transform), ("value", near), ("checkType", CheckType.SmallerThanOrEqual));
            Get<FloatReference>(inRange, "distance").value = 5f;

            Assert.True(Condition<GameObjectEnabledCondition>(("refrence", on))._isMet);
            Assert.False(Condition<GameObjectEnabledCondition>(("refrence", off))._isMet);
            Assert.True(Condition<GameObjectIsOfLayerCondition>(("refrence", off), ("targetLayers", (LayerMask)10))._isMet);
            Assert.False(Condition<GameObjectIsOfLayerCondition>(("refrence", on), ("targetLayers", (LayerMask)10))._isMet);
            Assert.True(inRange._isMet);
            Assert.Equal(5f, Get<FloatReference>(inRange, "currentDistance").value);
            near.position = new Vector3(6, 0, 0);
            Assert.False(inRange._isMet);
            Assert.True(Condition<GameObjectRuntimeSetEnabledCondition>(("runtimeSet", objects))._isMet);
            // The set holds one active and one inactive object; checkType values 1 and 2 both
            // report not met for this mix.
            Assert.False(Condition<GameObjectRuntimeSetEnabledCondition>(("runtimeSet", objects), ("checkType", 1))._isMet);
            Assert.False(Condition<GameObjectRuntimeSetEnabledCondition>(("runtimeSet", objects), ("checkType", 2))._isMet);
            Assert.True(Condition<RuntimeSetItemsCountCondition>(("runtimeSet", objects), ("value", 2))._isMet);
            // names holds one item, and 1 < 2 is met.
            Assert.True(Condition<RuntimeSetItemsCountCondition>(("runtimeSet", names), ("value", 2), ("checkType", CheckType.SmallerThan))._isMet);
            Assert.True(contains._isMet);
            // Clearing removes "a", so the contains check fails afterward.
            names.Clear();
            Assert.False(contains._isMet);
            Assert.True(playing._isMet);
            EngineHost.RunFor(0.6f);
            // The playing check is expected to turn false after 0.6 s of run time.
            Assert.False(playing._isMet);

            var layered = Condition<GameObjectIsOfLayerCondition>(("refrence", off), ("targetLayers", (LayerMask)10));
            Object.Destroy(off);
            // Destroy takes effect at the end of the frame, after which the condition no longer
            // finds its object and is not met.
            EngineHost.Frame();
            Assert.False(layered._isMet);
        }
    }
}
