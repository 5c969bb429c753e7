/*
 * Tests small calculation and conversion components that read their inputs from constant
 * references and write the result into an output reference. Make fills each named reference's
 * constantValue through reflection, as the inspector would. Out reads the result reference's
 * constantValue back, so results are checked on reference constants rather than on variables. Each
 * test calls the component methods once and compares the outputs with hand-worked values.
 */
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Utilities;
using UnityEngine;
using Xunit;
using static Tests.ModularSetupHelpers.BridgeTests;

namespace Tests.ModularSetupHelpers
{
    public class UtilityTests : Scene
    {
        /// <summary>A utility component with its references' constants set as the inspector does (field, value, ...).</summary>
        static T Make<T>(params object[] fields) where T : Component => Add<T>(typeof(T).Name, c =>
        {
            // Arguments alternate between field name and value, so the loop steps by two. For
            // example, ("startValue", 2, "addValue", 3) sets two references.
            for (int i = 0; i < fields.Length; i += 2) Set(Get<object>(c, (string)fields[i]), "constantValue", fields[i + 1]);
        });

        /// <summary>
        /// The result is read from the named reference's constant, which the components write when
        /// they use constants.
        /// </summary>
        static object Out(Component c, string field) => Get<object>(Get<object>(c, field), "constantValue");

        [Fact]
        public void ArithmeticWritesTheResultReference()
        {
            var add = Make<AddInt>("startValue", 2, "addValue", 3);
            var addFloat = Make<AddSubtractFloat>("startValue", 5f, "calculationValue", 2f);
            var multiply = Make<MultiplyInt>("startValue", 4, "multiplyValue", 5);
            var multiplyFloat = Make<MultiplyFloat>("startValue", 1.5f, "multiplyValue", 2f);
            // Seven divided by two in the integer version is expected to give 3, and 3.5 in the
            // float version.
            var divide = Make<DivideInt>("startValue", 7, "divisionValue", 2);
            var divideFloat = Make<DivideFloat>("startValue", 7f, "divisionValue", 2f);
            // The value 1 is a third of the way from 0 to 3, which gives 33.33…, expected as the
            // integer 33. For the float version, 15 is halfway from 10 to 20, which gives 50.
            var percent = Make<PercentageInt>("startRange", 0, "endRange", 3, "value", 1);
            var percentFloat = Make<PercentageFloat>("startRange", 10f, "endRange", 20f, "value", 15f);

            add.Add();
            multiply.Multiply();
            multiplyFloat.Multiply();
            divide.Devide();
            divideFloat.Devide();
            percent.SetPercentage();
            percentFloat.SetPercentage();
            // Add writes 5 + 2 = 7. Subtract on the same component then gives 3, not 7 − 2 = 5. So
            // each operation starts again from startValue rather than from the last result.
            addFloat.Add();
            Assert.Equal(7f, Out(addFloat, "endValue"));
            addFloat.Subtract();

            Assert.Equal(5, Out(add, "endValue"));
            Assert.Equal(3f, Out(addFloat, "endValue"));
            Assert.Equal(20, Out(multiply, "endValue"));
            Assert.Equal(3f, Out(multiplyFloat, "endValue"));
            Assert.Equal(3, Out(divide, "endValue"));
            Assert.Equal(3.5f, Out(divideFloat, "endValue"));
            Assert.Equal(33, Out(percent, "percentage"));
            Assert.Equal(50f, Out(percentFloat, "percentage"));
        }

        [Fact]
        public void ConversionsAndStringsWriteTheResultReference()
        {
            var toFloat = Make<ConvertIntToFloat>("startValue", 4);
            // 2.5 converted to an integer is expected to be 2.
            var toInt = Make<ConvertFloatToInt>("startValue", 2.5f);
            var intText = Make<ConvertIntToString>("convertValue", -12);
            // With decimalAmount 2, 3.14159 is written as "3.14".
            var floatText = Make<ConvertFloatToString>("convertValue", 3.14159f, "decimalAmount", 2);
            // 3725 s is 1 h 2 min 5 s, which gives "1:02:05". 125 s has no hour part and gives
            // "02:05", with the minutes padded to two digits.
            var hours = Make<ConvertSecondsToTime>("startValue", 3725f);
            var minutes = Make<ConvertSecondsToTime>("startValue", 125f);
            // useSpace puts a space between the two strings. The prefix component puts addValue in
            // front of startValue with no space, giving "HelloWorld".
            var append = Make<AddToString>("startValue", "Hello", "addValue", "World", "useSpace", true);
            var prefix = Make<AddPrefixToString>("startValue", "World", "addValue", "Hello");
            var upper = Make<StringToUpper>("convertValue", "abc");
            var lower = Make<StringToLower>("convertValue", "ABC");
            var absolute = Make<MathfFloat>("startValue", -2f);
            var text = Var<StringVariable, string>("shout");
            var negative = Var<FloatVariable, float>(-4f);

            toFloat.Convert();
            toInt.Convert();
            intText.Convert();
            floatText.Convert();
            hours.Convert();
            minutes.Convert();
            append.Add();
            prefix.Add();
            upper.ToUpper();
            lower.ToLower();
            absolute.Absolute();
            // Absolute writes |−2| = 2 into returnValue. MakeAbsolute changes the passed variable
            // itself, turning −4 into 4.
            absolute.MakeAbsolute(negative);
            // The instant variant upper-cases the passed variable in place, not a reference on the
            // component.
            Add<StringToUpperInstant>("instant").ToUpper(text);

            Assert.Equal(4f, Out(toFloat, "endValue"));
            Assert.Equal(2, Out(toInt, "endValue"));
            Assert.Equal("-12", Out(intText, "convertedValue"));
            Assert.Equal("3.14", Out(floatText, "convertedValue"));
            Assert.Equal("1:02:05", Out(hours, "endValue"));
            Assert.Equal("02:05", Out(minutes, "endValue"));
            Assert.Equal("Hello World", Out(append, "combinedValue"));
            Assert.Equal("HelloWorld", Out(prefix, "combinedValue"));
            Assert.Equal("ABC", Out(upper, "convertedValue"));
            Assert.Equal("abc", Out(lower, "convertedValue"));
            Assert.Equal(2f, Out(absolute, "returnValue"));
            Assert.Equal(4f, negative.value);
            Assert.Equal("SHOUT", text.value);
        }

        [Fact]
        public void SecondsToTimeRoundsBeforeSplittingIntoMinutes()
        {
            // Rounding happens before the split into minutes: 59.6 becomes 60, shown as "01:00",
            // and 119.7 becomes 120, shown as "02:00".
            var almostMinute = Make<ConvertSecondsToTime>("startValue", 59.6f);
            var almostTwo = Make<ConvertSecondsToTime>("startValue", 119.7f);

            almostMinute.Convert();
            almostTwo.Convert();

            Assert.Equal("01:00", Out(almostMinute, "endValue"));
            Assert.Equal("02:00", Out(almostTwo, "endValue"));
        }

        [Fact]
        public void InstantiateSpawnsACloneUnderTheParent()
        {
            var original = new GameObject("crate");
            var parent = new GameObject("shelf").transform;
            var spawner = Make<InstantiateTransform>("target", original.transform, "parent", parent);

            // Passing false leaves the clone inactive. The clone is placed under the parent and
            // held in spawnedObject, while the original stays active.
            spawner.InstantiateAndSetActive(false);
            var clone = (Transform)Out(spawner, "spawnedObject");

            Assert.NotSame(original.transform, clone);
            Assert.Same(parent, clone.parent);
            Assert.False(clone.gameObject.activeSelf);
            Assert.True(original.activeSelf);
        }
    }
}
