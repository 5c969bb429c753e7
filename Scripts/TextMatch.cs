using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using System.Text.RegularExpressions;


public class TextMatch : MonoBehaviour
{



    /// <summary>
    /// True when every entry in checkText.words is found in input, either by its word or by one of its
    /// synonyms, as a whole word and ignoring case. An empty list always passes.
    /// </summary>
    public static bool CheckTextMatch(CheckText checkText, string input)
    {
        var toHit = checkText.words.Count;
        var hit = 0;

        foreach (var word in checkText.words)
        {
            //check for the main words
            if (Regex.Match(input, @"\b" + Regex.Escape(word.word) + @"\b", RegexOptions.IgnoreCase).Success)
            {
                hit++;
                continue;
            }

            //if we still havent hit the main word, check all synonims
            foreach (var syn in word.synonims)
            {
                // Break stops at the first matching synonym, so each entry adds at most one hit.
                if (Regex.Match(input, @"\b" + Regex.Escape(syn) + @"\b", RegexOptions.IgnoreCase).Success)
                {
                    hit++;
                    break;
                }
                        
            }
        }

        if (hit >= toHit)
        {
            return true;
        }

        return false;
    }









    [System.Serializable]
    public class CheckText
    {
        public bool complete;


        [Tooltip("Gewenste eerste input van de speler")]
        [TextArea]
        public string desiredText = "placeholder text";



        [Tooltip("Woorden die in de eerste input van de speler moeten zitten")]
        public List<Words> words = new List<Words>();





        /// <summary>
        /// Copies the list and each Words object in it. The complete flag is not copied and
        /// starts false.
        /// </summary>
        public CheckText(CheckText input)
        {
            desiredText = input.desiredText;
            words = input.words.ConvertAll(w => new Words(w.word) { synonims = new List<string>(w.synonims) });
        }

        public CheckText()
        {
        }
    }


    [System.Serializable]
    public class Words
    {
        [Tooltip("Controle woord dat bij de te checken tekst hoort")]
        public string word;
        [Tooltip("Synoniemen voor het woord dat bij de te checken tekst hoort")]
        public List<string> synonims = new List<string>();

        public Words(string newWord)
        {
            word = newWord;
        }
    }
}
