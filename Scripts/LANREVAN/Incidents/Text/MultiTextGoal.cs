/*
 * A goal asset that is completed when every one of its runtime texts matches at least one string
 * in a shared runtime set of in-game texts. Setup can seed the runtime texts from copied defaults
 * before running the base setup. The public methods let events build texts during play: append a
 * copy of the template text, add a word to the last text, then give that word synonyms. Check
 * marks each text complete or not, completes the goal when all texts match, and sets IsChanged
 * whenever completion flips between checks.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents.Text
{
    [CreateAssetMenu(menuName = "ScriptableObjects/" + nameof(Incidents) + "/Goals/MultiText")]
    public class MultiTextGoal : IncidentGoal
    {
        [Header("Text Goal Settings", order = 0)]

        [SerializeField, Tooltip("Copy the default texts over to the runtime texts at setup")]
        BoolReference copyDefaultToRuntimeTexts;
        //only a reference to the in game available texts
        [SerializeField, Tooltip("A refrence to the list of in game made texts")]
        StringRuntimeSet checkTexts;

        [SerializeField] List<TextMatch.CheckText> defaultInputTexts = new List<TextMatch.CheckText>();
        [HeaderInfo("The texts to be checked for this goal, at runtime", order = 1), Space]
        [SerializeField][ReadOnly] internal List<TextMatch.CheckText> runtimeInputTexts = new List<TextMatch.CheckText>();
        [HeaderInfo("The texts to be checked for this goal, as they have to be for each new entry", order = 1), Space]
        [SerializeField] TextMatch.CheckText defaultInputText;
        //information save stuff
        int onEntryTextsComplete = 0;
        /// <summary>
        /// Both counters are rebuilt at each Check; onEntryTextsComplete counts texts still marked
        /// complete from the previous check and only feeds the log.
        /// </summary>
        int currentTextsComplete = 0;
        private int textsAmount { get { return runtimeInputTexts.Count; } }
        /// <summary>
        /// Counts the complete flags as left by the last Check, not a fresh match.
        /// </summary>
        private int completedTextsAmount { get { int completed = 0; foreach (var item in runtimeInputTexts) { if (item.complete) completed++; } return completed; } }

        public void ClearRuntimeTexts()
        {
            DebugMessage.Log(debug, this, "Clear Runtime Texts");
            runtimeInputTexts.Clear();
        }
        public void GetTextAmount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "GetTextAmount");
            target.SetValue(textsAmount);
        }
        public void GetCompletedTextsAmount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "GetCompletedTextsAmount");
            target.SetValue(completedTextsAmount);
        }
        public override IEnumerator Setup()
        {
            // When the flag is off, runtimeInputTexts keeps whatever it already held.
            if (copyDefaultToRuntimeTexts.value)
            {
                // New texts with their own words, so adding to, clearing or checking the runtime
                // texts leaves the default texts themselves untouched.
                runtimeInputTexts = DuplicateCheckText(defaultInputTexts);
            }

            // The base setup runs only after the runtime texts are in place.
            yield return coroutineRunner.StartCoroutine(base.Setup());
        }

        public void AddDefaultTextToRuntimeInputTexts()
        {
            DebugMessage.Log(debug, this, "AddDefaultTextToRuntimeInputTexts");
            // Adds a copy of the template, so words added later go to the copy and
            // defaultInputText stays as it is.
            runtimeInputTexts.Add(new TextMatch.CheckText(defaultInputText));
        }
        public void AddWordToLastRuntimeInputText(StringVariable word)
        {
            // Null or empty words are rejected before anything is added.
            if (word.value == null || word.value == "")
            {
                DebugMessage.LogError(true, this, "Cant add empty word");
                return;
            }

            DebugMessage.Log(debug, this, "Add " + word.value + " to runtime input text words");
            try
            {
                // With no runtime texts the index is -1, so the lookup throws and the catch logs
                // it instead.
                runtimeInputTexts[runtimeInputTexts.Count - 1].words.Add(new TextMatch.Words(word.value));
            }
            catch { DebugMessage.LogError(true, this, "No word to add"); }
        }
        public void AddSynonimsToLastRuntimeInputTextWord(StringRuntimeSet target)
        {
            DebugMessage.Log(debug, this, "AddSynonimsToLastRuntimeInputTextWord");
            // Needs at least one runtime text with at least one word; otherwise this index throws
            // to the caller, as there is no catch here.
            var lastText = runtimeInputTexts[runtimeInputTexts.Count - 1];
            // Replaces the word's synonyms with a new list of the set's current items, so later
            // edits to the set don't carry over.
            lastText.words[lastText.words.Count - 1].synonims = new List<string>(target.GetItems());
        }
        public void SetDefaultTextToTargetRuntimeText(MultiTextGoal target)
        {
            DebugMessage.Log(debug, this, "SetDefaultTextToTargetRuntimeText");
            // Turns another goal's runtime texts into this goal's defaults, duplicated so the two
            // goals share no CheckText objects.
            defaultInputTexts = DuplicateCheckText(target.runtimeInputTexts);
        }
        public void CopyTargetRuntimeTexts(MultiTextGoal target)
        {
            DebugMessage.Log(debug, this, "CopyTargetRuntimeTexts from " + target);
            runtimeInputTexts = DuplicateCheckText(target.runtimeInputTexts);
        }

        /// <summary>
        /// Only desiredText and words are carried over into new CheckText objects, through
        /// CheckText's copy constructor, each with its own copy of each word.
        /// </summary>
        private List<TextMatch.CheckText> DuplicateCheckText(List<TextMatch.CheckText> sources)
        {
            List<TextMatch.CheckText> duplicates = new List<TextMatch.CheckText>();
            foreach (var item in sources)
            {
                duplicates.Add(new TextMatch.CheckText(item));
            }
            return duplicates;
        }

        public override IEnumerator Check()
        {
            // Read before this pass updates IsCompleted, to tell a flip from a repeat.
            bool wasComplete = IsCompleted;
            DebugMessage.Log(debug, this, "Goal wasComplete = " + wasComplete);
            yield return coroutineRunner.StartCoroutine(base.Check());
            //check if it is already completed or not
            onEntryTextsComplete = 0;
            currentTextsComplete = 0;

            foreach (var checkText in runtimeInputTexts)
            {
                //check whether complete at the start
                if (checkText.complete)
                {
                    DebugMessage.Log(debug, this, checkText.desiredText + "is allready complete");
                    onEntryTextsComplete++;
                }
                bool success = false;

                //check all text check texts to see if one of them is the same
                foreach (var inputString in checkTexts.GetItems())
                {
                    // The first matching entry is enough; the break stops checking further entries
                    // for this text.
                    if (TextMatch.CheckTextMatch(checkText, inputString))
                    {
                        //one input was true
                        currentTextsComplete++;
                        success = true;
                        DebugMessage.Log(debug, this, checkText.desiredText + " is correct. entry: " + inputString);
                        break;
                    }
                }

                //make sure its complete or not
                checkText.complete = success;
            }
            //complete if all correct texts are there and it was not complete before
            if (runtimeInputTexts.Count == currentTextsComplete)
            {
                // Also reached when there are no runtime texts, as both counts are 0. IsChanged is
                // true only on the check where the goal becomes complete: not complete then
                // complete gives true, while complete on two checks in a row gives false.
                DebugMessage.Log(debug, this, "Goal completed");
                IsCompleted = true;
                IsChanged = wasComplete ? false : true;
            }
            else
            {
                IsCompleted = false;
                // IsChanged is true only when the goal was complete before and has now lost that.
                IsChanged = wasComplete;
                DebugMessage.Log(debug, this, "Goal changed " + onEntryTextsComplete + " vs " + currentTextsComplete + " completed texts");
                DebugMessage.Log(debug, this, "Goal NOT completed " + currentTextsComplete + "/" + runtimeInputTexts.Count + " completed");
            }
        }
    }
}
