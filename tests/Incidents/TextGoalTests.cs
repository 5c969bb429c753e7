/*
 * Tests text goals, which compare typed strings from a runtime set against expected words, and
 * multi-text goals, which need several such texts. A goal's Setup builds its runtime text from its
 * default text. Words and synonyms added later change only the runtime text. Check compares each
 * typed string with the runtime text and raises events when the result turns. The tests also copy
 * runtime texts between goals and check that the copies stay apart from their source.
 */
using System.Collections.Generic;
using LANREVAN.Incidents.Text;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class TextGoalTests : IncidentScene
    {
        /// <summary>
        /// Makes a scene object whose name and synonym list feed a goal's expected word and its
        /// synonyms.
        /// </summary>
        static TextGoalObject ObjectNamed(string name, params string[] synonyms) =>
            Add<TextGoalObject>(name, o => { Set(o, "objectName", name); Get<List<string>>(o, "objectNameSynonims").AddRange(synonyms); });

        [Fact]
        public void TextGoalCompletesWhenATypedTextHoldsEveryWordOrASynonym()
        {
            var typed = Asset<StringRuntimeSet>();
            var goal = Goal<TextGoal>("answer");
            Set(goal, "checkTexts", typed);
            Get<TextMatch.CheckText>(goal, "defaultInputText").words.Add(new TextMatch.Words("fire"));
            var completed = Count(Get<UnityEvent>(goal, "OnCompleteEvent"));
            var changed = Count(Get<UnityEvent>(goal, "OnGoalChangedEvent"));
            var notCompleted = Count(Get<UnityEvent>(goal, "OnNotCompleteEvent"));
            Run(goal.Setup());
            // The expected word comes from a scene object, as the inspector wires it.
            var word = Asset<StringVariable>();
            var synonyms = Asset<StringRuntimeSet>();
            var extinguisher = ObjectNamed("extinguisher", "blusser");
            extinguisher.GetObjectName(word);
            extinguisher.GetObjectNameSynonims(synonyms);
            goal.AddWord(word);
            goal.AddSynonimsToLastWord(synonyms);

            // Matching takes whole words: "fire" inside "firefighter" and "extinguisher" inside
            // "extinguishers" do not count.
            typed.Add("firefighter extinguishers");
            Run(goal.Check());
            Assert.False(goal.IsCompleted);
            // A single typed string must hold both words, and case is ignored.
            typed.Add("Grab the Fire Extinguisher");
            Run(goal.Check());
            Assert.True(goal.IsCompleted);
            Assert.True(goal.IsChanged);
            // IsChanged marks only a check whose result differs from the last one, so each event
            // fires once.
            Run(goal.Check());
            Assert.False(goal.IsChanged);
            Assert.Equal((1, 1), (completed(), changed()));

            // The synonym counts for the last added word, again ignoring case.
            typed.SetItems(new List<string> { "the BLUSSER is by the fire" });
            Run(goal.Check());
            Assert.True(goal.IsCompleted);
            // With no typed texts the goal turns back to not complete. That counts as a change and
            // raises OnNotCompleteEvent.
            typed.Clear();
            Run(goal.Check());
            Assert.False(goal.IsCompleted);
            Assert.True(goal.IsChanged);
            Assert.Equal(1, notCompleted());

            // Setup starts again from the default text, which the added word never reached.
            Run(goal.Setup());
            typed.Add("fire");
            Run(goal.Check());
            Assert.True(goal.IsCompleted);
        }

        [Fact]
        public void TextGoalCopiesAnotherGoalsRuntimeText()
        {
            var typed = Asset<StringRuntimeSet>();
            var source = Goal<TextGoal>("source");
            Run(source.Setup());
            var word = Asset<StringVariable>();
            word.value = "ladder";
            // source has no default word, so its runtime text needs only "ladder".
            source.AddWord(word);
            var copy = Goal<TextGoal>("copy");
            var fromDefault = Goal<TextGoal>("fromDefault");
            foreach (var goal in new[] { source, copy, fromDefault }) Set(goal, "checkTexts", typed);
            typed.Add("a hammer");

            // copy takes source's runtime text directly. fromDefault takes it as its default text
            // and builds its own runtime text from it in Setup.
            copy.CopyTargetRuntimeTexts(source);
            fromDefault.SetDefaultTextToTargetRuntimeText(source);
            Run(fromDefault.Setup());
            Run(copy.Check());
            Run(fromDefault.Check());
            Assert.False(copy.IsCompleted || fromDefault.IsCompleted);
            typed.Add("the Ladder");
            Run(copy.Check());
            Run(fromDefault.Check());
            Assert.True(copy.IsCompleted && fromDefault.IsCompleted);

            // Synonyms given to the copy's word stay out of the source's word.
            var synonyms = Asset<StringRuntimeSet>();
            synonyms.Add("steps");
            copy.AddSynonimsToLastWord(synonyms);
            typed.SetItems(new List<string> { "the steps" });
            Run(copy.Check());
            Run(source.Check());
            Assert.True(copy.IsCompleted);
            Assert.False(source.IsCompleted);

            // An empty word is refused, and a message is logged.
            word.value = "";
            source.AddWord(word);
            Assert.True(Logged("Cant add empty word"));
        }

        [Fact]
        public void MultiTextGoalCompletesWhenEveryExpectedTextIsTyped()
        {
            var typed = Asset<StringRuntimeSet>();
            var goal = Goal<MultiTextGoal>("answers");
            Set(goal, "checkTexts", typed);
            var word = Asset<StringVariable>();
            var synonyms = Asset<StringRuntimeSet>();
            var amount = Asset<IntVariable>();
            // Setup leaves no runtime texts here, as the later count of 2 after adding two texts
            // shows. So the empty word is refused first, and then a real word logs that there is
            // no text to add it to.
            Run(goal.Setup());
            goal.AddWordToLastRuntimeInputText(word);
            Assert.True(Logged("Cant add empty word"));
            word.value = "fire";
            goal.AddWordToLastRuntimeInputText(word);
            Assert.True(Logged("No word to add"));
            // Each pass appends a copy of the default text and gives it one word, building one
            // text for door and one for gas. "valve" then becomes a synonym of gas, the last word.
            foreach (var name in new[] { "door", "gas" })
            {
                goal.AddDefaultTextToRuntimeInputTexts();
                word.value = name;
                goal.AddWordToLastRuntimeInputText(word);
            }
            synonyms.Add("valve");
            goal.AddSynonimsToLastRuntimeInputTextWord(synonyms);
            goal.GetTextAmount(amount);
            Assert.Equal(2, amount.value);

            // A typed string completes one expected text, and the goal completes only once both
            // texts are met.
            typed.Add("Close the door");
            Run(goal.Check());
            goal.GetCompletedTextsAmount(amount);
            Assert.Equal(1, amount.value);
            Assert.False(goal.IsCompleted);
            typed.Add("turn off the valve");
            Run(goal.Check());
            goal.GetCompletedTextsAmount(amount);
            Assert.Equal(2, amount.value);
            Assert.True(goal.IsCompleted && goal.IsChanged);

            var copy = Goal<MultiTextGoal>("copy");
            var fromDefault = Goal<MultiTextGoal>("fromDefault");
            Get<BoolReference>(fromDefault, "copyDefaultToRuntimeTexts").value = true;
            copy.CopyTargetRuntimeTexts(goal);
            fromDefault.SetDefaultTextToTargetRuntimeText(goal);
            Run(fromDefault.Setup());
            // Clearing the source's runtime texts leaves both copies with two texts each, so they
            // do not share the source's list.
            goal.ClearRuntimeTexts();
            foreach (var g in new[] { goal, copy, fromDefault })
            {
                g.GetTextAmount(amount);
                Assert.Equal(g == goal ? 0 : 2, amount.value);
            }
        }

        [Fact]
        public void MultiTextGoalRuntimeTextsLeaveTheTextsTheyCameFromUntouched()
        {
            var typed = Asset<StringRuntimeSet>();
            var goal = Goal<MultiTextGoal>("answers");
            var copy = Goal<MultiTextGoal>("copy");
            foreach (var g in new[] { goal, copy }) Set(g, "checkTexts", typed);
            Get<BoolReference>(goal, "copyDefaultToRuntimeTexts").value = true;
            var door = new TextMatch.CheckText();
            door.words.Add(new TextMatch.Words("door"));
            Get<List<TextMatch.CheckText>>(goal, "defaultInputTexts").Add(door);
            var word = Asset<StringVariable>();
            word.value = "gas";
            var synonyms = Asset<StringRuntimeSet>();
            synonyms.Add("valve");

            Run(goal.Setup());
            // The word lands in the runtime copy of the door text, which now needs both door and
            // gas.
            goal.AddWordToLastRuntimeInputText(word);
            copy.CopyTargetRuntimeTexts(goal);
            copy.AddSynonimsToLastRuntimeInputTextWord(synonyms);
            // The copy accepts "valve" for gas, but the source has no such synonym, so only the
            // copy completes.
            typed.Add("close the door and the valve");
            Run(copy.Check());
            Run(goal.Check());
            Assert.True(copy.IsCompleted);
            Assert.False(goal.IsCompleted);

            // A new Setup starts again from the default text, which neither the word nor a check reached.
            typed.SetItems(new List<string> { "close the door" });
            Run(goal.Setup());
            Run(goal.Check());
            Assert.True(goal.IsCompleted);
            Assert.False(door.complete);
        }
    }
}
