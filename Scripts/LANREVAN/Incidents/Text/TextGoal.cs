/*
 * The single-text form of the text goal: it completes when its one runtime text matches any string
 * in a shared runtime set of in-game texts. Setup always rebuilds the runtime text as a copy of
 * the template, after which AddWord and AddSynonimsToLastWord extend it during play. Check does
 * nothing while StopCheck is set. Otherwise it runs the base check, matches the text, and sets
 * IsCompleted and IsChanged, so that IsChanged marks a flip in completion.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents.Text
{
    [CreateAssetMenu(menuName = "ScriptableObjects/" + nameof(Incidents) + "/Goals/Text")]
    public class TextGoal : IncidentGoal
    {
        [Header("Text Goal Settings", order = 0)]

        [HeaderInfo("method AddWord(): Adds a word to the runtime input text")]
        [HeaderInfo("method AddSynonimsToLastWord(): Adds synonyms to the last runtime input text word")]
        //only a reference to the in game available texts
        [SerializeField, Tooltip("A refrence to the list of in game made texts")]
        StringRuntimeSet checkTexts;

        [HeaderInfo("The texts to be checked for this goal, as they have to be for each new entry", order = 1), Space]
        [SerializeField] TextMatch.CheckText defaultInputText;
        [HeaderInfo("The texts to be checked for this goal, at runtime", order = 1), Space]
        [SerializeField][ReadOnly] internal TextMatch.CheckText runtimeInputText;

        public override IEnumerator Setup()
        {
            // Unlike the multi-text goal there is no flag here, so every Setup discards words
            // added in the previous run.
            runtimeInputText = new TextMatch.CheckText(defaultInputText);
            yield return coroutineRunner.StartCoroutine(base.Setup());
        }

        public void AddWord(StringVariable word)
        {
            if (word.value == null || word.value == "")
            {
                DebugMessage.LogError(true, this, "Cant add empty word");
                return;
            }

            DebugMessage.Log(debug, this, "Add " + word.value + " to runtime input text words");
            try
            {
                // The try turns any exception from the add into a logged error instead of letting
                // it reach the caller.
                runtimeInputText.words.Add(new TextMatch.Words(word.value));
            }
            catch { DebugMessage.LogError(true, this, "No word to add"); }
        }

        public void AddSynonimsToLastWord(StringRuntimeSet target)
        {
            DebugMessage.Log(debug, this, "AddSynonimsToLastWord");
            // Requires at least one word, or the index is -1 and throws; the last word's synonyms
            // are replaced by a copy of the set's current items.
            runtimeInputText.words[runtimeInputText.words.Count - 1].synonims = new List<string>(target.GetItems());
        }

        public void SetDefaultTextToTargetRuntimeText(TextGoal target)
        {
            DebugMessage.Log(debug, this, "Set Words to " + target + " words");
            // Saves another goal's runtime text as this goal's template, as a separate CheckText.
            defaultInputText = new TextMatch.CheckText(target.runtimeInputText);
        }
        public void CopyTargetRuntimeTexts(TextGoal target)
        {
            DebugMessage.Log(debug, this, "CopyTargetRuntimeTexts from " + target);
            runtimeInputText = new TextMatch.CheckText(target.runtimeInputText);
        }
        public override IEnumerator Check()
        {
            // While stopped, the completion flags and the text's complete flag keep their last
            // values.
            if (!StopCheck)
            {
                DebugMessage.Log(debug, this, "Check");

                bool wasComplete = IsCompleted;
                DebugMessage.Log(debug, this, "Goal wasComplete = " + wasComplete);
                yield return coroutineRunner.StartCoroutine(base.Check());
                //check if texts are found
                bool success = false;
                foreach (var inputString in checkTexts.GetItems())
                {
                    if (TextMatch.CheckTextMatch(runtimeInputText, inputString))
                    {
                        success = true;
                        DebugMessage.Log(debug, this, runtimeInputText.desiredText + " is correct. entry: " + inputString);
                        break;
                    }
                }
                // Stores the match result on the text; the goal's flags below follow it.
                runtimeInputText.complete = success;

                //check if goal is complete
                if (runtimeInputText.complete)
                {
                    DebugMessage.Log(debug, this, "Goal completed");
                    IsCompleted = true;
                    // Example: not complete before and matching now gives IsChanged true, while
                    // matching on two checks in a row gives false on the second.
                    IsChanged = wasComplete ? false : true;
                    DebugMessage.Log(debug, this, "Goal ischanged = " + IsChanged);
                }
                else
                {
                    IsCompleted = false;
                    IsChanged = wasComplete;
                    DebugMessage.Log(debug, this, "Goal NOT completed");
                    DebugMessage.Log(debug, this, "Goal ischanged = " + IsChanged);
                }
            }
            else
            {
                // Waits one frame, so the coroutine still yields when nothing is checked.
                yield return null;
            }
        }
    }
}
