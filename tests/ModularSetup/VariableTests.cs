/*
 * Checks the value assets: arithmetic and string edits, GUID copying, bool change events, and
 * default resets on enable and disable. It also covers references that switch between a constant
 * and a variable, and the debug and error log lines. Var makes a named asset and stores its value
 * through SetValue, so setup runs through the same path as several calls under test. Assertions
 * read the value fields and the host's log.
 */
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class VariableTests : Scene
    {
        static T Var<T, V>(V value, string name = null) where T : Variable<V, T>
        {
            var variable = Asset<T>(name);
            variable.SetValue(value);
            return variable;
        }

        [Fact]
        public void ValueAssetsDoTheirMathsAndStringEdits()
        {
            var score = Var<IntVariable, int>(0);
            var speed = Var<FloatVariable, float>(0);
            var text = Var<StringVariable, string>("b");

            // Setting an int from 2.7 must round to 3. Then (3 + 4) * 3 = 21, and integer division
            // by 2 gives 10; truncating to 2 would give 9 instead.
            score.SetValue(Var<FloatVariable, float>(2.7f));
            score.Add(Var<IntVariable, int>(4));
            score.Multiply(3);
            score.Divide(Var<IntVariable, int>(2));
            // speed starts at 10 and runs 10 − 12 = −2, absolute 2, × 1.5 = 3, ÷ 2 = 1.5, then +
            // 0.25 = 1.75.
            speed.SetValue(score);
            speed.Subtract(12f);
            speed.Absolute();
            speed.Multiply(Var<FloatVariable, float>(1.5f));
            speed.Divide(2f);
            speed.Add(Var<FloatVariable, float>(0.25f));
            // text goes b → ab → ab c → AB C → AB C d → < AB C d.
            text.AddAtFront("a");
            text.AddWithSpace(Var<StringVariable, string>("c"));
            text.ToUpper();
            text.AddWithSpaceLowerCased("D");
            text.AddAtFrontWithSpace("<");
            var number = Asset<StringVariable>();
            // 1.75 without decimals gives 2, so the value is rounded, not cut off.
            number.SetValueWithoutDecimal(speed);
            var copy = Asset<Vector3Variable>();
            copy.SetValueAsVariable(Var<Vector3Variable, Vector3>(Vector3.up));
            var shown = Asset<StringVariable>();
            score.GetValueAsString(shown);

            Assert.Equal(10, score.value);
            Assert.Equal(1.75f, speed.value);
            Assert.Equal("< AB C d", text.value);
            Assert.Equal("2", number.value);
            Assert.Equal(Vector3.up, copy.value);
            Assert.Equal("10", shown.value);
        }

        [Fact]
        public void ScriptableObjectVariableCopiesItsAssetsGuid()
        {
            var asset = Asset<ScriptableObjectBase>();
            // GetGUID must copy this string unchanged into the target.
            asset.GUID = "g-42";
            var target = Asset<StringVariable>();

            Var<ScriptableObjectVariable, ScriptableObjectBase>(asset).GetGUID(target);

            Assert.Equal("g-42", target.value);
        }

        [Fact]
        public void BoolEventsFireOnlyOnARealChangeThroughSetValue()
        {
            var flag = Asset<BoolVariable>();
            var onTrue = Count(Get<UnityEvent>(flag, "onSetToTrue"));
            var onFalse = Count(Get<UnityEvent>(flag, "onSetToFalse"));

            // Two SetValue(true) calls raise onSetToTrue once, and SetValueAsVariable(false)
            // raises onSetToFalse. Neither the direct field write nor Clear raises anything,
            // though Clear leaves the value false.
            flag.SetValue(true);
            flag.SetValue(true);
            flag.SetValueAsVariable(Var<BoolVariable, bool>(false));
            flag.value = true;
            flag.Clear();

            Assert.Equal(1, onTrue());
            Assert.Equal(1, onFalse());
            Assert.False(flag.value);
        }

        [Fact]
        public void AssetsResetToTheirDefaultWhenEnabledOrDisabled()
        {
            var lives = Var<IntVariable, int>(1, "Lives");
            var plain = Var<IntVariable, int>(1, "Plain");
            Set(lives, "hasDefaultValue", true);
            Set(lives, "defaultValue", 3);

            // Instantiating enables a copy, which resets it to the default 3. Destroying lives
            // disables it once the frame runs, which resets it to 3 as well. plain has no default
            // and keeps 1.
            var loaded = Object.Instantiate(lives);
            var loadedPlain = Object.Instantiate(plain);
            Object.Destroy(lives);
            EngineHost.Frame();

            Assert.Equal(3, loaded.value);
            Assert.Equal(3, lives.value);
            Assert.Equal(1, loadedPlain.value);
        }

        [Fact]
        public void ReferenceUsesTheConstantOrTheVariableBothWays()
        {
            var variable = Var<IntVariable, int>(5);
            var reference = EngineHost.Create<IntReference>();
            reference.constantValue = 1;

            // With useConstant on, the constant 1 is read. Switching it off while no variable is
            // assigned still reads 1.
            Assert.Equal(1, reference.value);
            reference.useConstant = false;
            Assert.Equal(1, reference.value);
            reference.variable = variable;
            Assert.Equal(5, reference.value);
            // A write through the reference lands in the variable and leaves the constant at 1.
            reference.value = 7;
            Assert.Equal(7, variable.value);
            Assert.Equal(1, reference.constantValue);

            // With no variable, the write is dropped, the constant 1 is read back, and an error
            // ending in No variable assigned is logged.
            reference.variable = null;
            reference.value = 9;
            Assert.Equal(1, reference.value);
            Assert.Contains(EngineHost.Errors, e => e.EndsWith("No variable assigned"));
        }

        [Fact]
        public void DebugLinesShowOnlyForObjectsWithDebugOnAndErrorsAlways()
        {
            var quiet = Asset<IntVariable>("Quiet");
            var loud = Asset<IntVariable>("Loud");
            loud.debug = true;

            quiet.SetValue(2);
            loud.SetValue(3);
            Asset<StringRuntimeSet>("Names").GetItemAtIndex(4);

            // Log lines read as object name, type in parentheses, then message. Only the asset
            // with debug set logs its SetValue, yet the out-of-range index error is logged for an
            // asset without debug.
            Assert.True(Logged("Loud (LANREVAN.ModularSetup.IntVariable) Set value to 3"));
            Assert.False(Logged("Quiet (LANREVAN.ModularSetup.IntVariable)"));
            Assert.Contains("Names (LANREVAN.ModularSetup.StringRuntimeSet) Index 4 does not exist", EngineHost.Errors);
        }
    }
}
