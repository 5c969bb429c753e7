/*
 * Runs per-frame timers that add or subtract frame time on FloatVariable assets. Each
 * StartCountingUp or StartCountingDown call creates its own Counter, starts its coroutine on
 * coroutineRunner and keeps it in counterCollection, so several counters can drive the same
 * variable at once. StopCounting stops the newest counter of one variable, and ClearCounter stops
 * them all and empties the list.
 */
using LANREVAN.ModularSetup;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
	[CreateAssetMenu(menuName = "ScriptableObjects/Utilities/Calculations/FloatCounter")]
    public class FloatTimeCounter : ScriptableObjectBase
	{
        //Track which target is counting.
        [SerializeField, ReadOnly]
        private List<Counter> counterCollection = new List<Counter>();

        /// <summary>
        /// Pairs a target with the coroutine driving it; isCounting is only ever set true, so a
        /// loop ends only when its coroutine is stopped.
        /// </summary>
        [Serializable, SerializeField]
        private class Counter
        {
            public bool isCounting;
            public FloatVariable target;
            public Coroutine countCoroutine;

            public Counter(FloatVariable _target)
            {
                target = _target;
            }
        }

        public void StartCountingUp(FloatVariable target)
		{
            DebugMessage.Log(debug, this, "Start counting up " + target.value);
            Counter tempCounter = new Counter(target);

            tempCounter.countCoroutine = coroutineRunner.StartCoroutine(CountUp(tempCounter));
            counterCollection.Add(tempCounter);
        }

		private IEnumerator CountUp(Counter targetCounter)
		{
            targetCounter.isCounting = true;

            while (targetCounter.isCounting)
			{
				yield return new WaitForEndOfFrame();
                // Adds the last frame's duration once per frame after rendering; at 60 frames per
                // second that is about 0.0167 per frame, roughly 1.0 per second. Two counters on
                // one variable make it advance twice as fast.
                targetCounter.target.value += Time.deltaTime;

                DebugMessage.Log(debug, this, "increased time for " + targetCounter.target.value);
            }
		}

		public void StartCountingDown(FloatVariable target)
		{          
            DebugMessage.Log(debug, this, "Start counting down " + target.value);
            Counter tempCounter = new Counter(target);

            tempCounter.countCoroutine = coroutineRunner.StartCoroutine(CountDown(tempCounter));
            counterCollection.Add(tempCounter);
        }

		private IEnumerator CountDown(Counter targetCounter)
		{
            targetCounter.isCounting = true;

            while (targetCounter.isCounting)
			{
				yield return new WaitForEndOfFrame();
                // Mirror of CountUp: the value keeps falling past zero, as nothing here clamps it.
                targetCounter.target.value -= Time.deltaTime;

                DebugMessage.Log(debug, this, "decreased time for " + targetCounter.target.value);
            }
		}

		public void StopCounting(FloatVariable target)
		{
			bool hasStopped = false;

			// Walks from the newest counter of target backwards. A counter whose stop throws is
			// dropped, and the walk moves on to the next one.
			for (int i = counterCollection.Count - 1; i > -1; i--)
			{
				Counter targetCounter = counterCollection[i];
				if (targetCounter.target != target)
					continue;
				try
				{
                    coroutineRunner.StopCoroutine(targetCounter.countCoroutine);
                    DebugMessage.Log(debug, this, "Stopped counter for " + target.value);
                    // Removing at i is fine during this backward walk, as only indices below i
                    // remain to be visited. Example: with counters for x, y, x, a call for x stops
                    // only the last one; a second call stops the first.
                    counterCollection.RemoveAt(i);
					hasStopped = true;
                }catch
				{
                    DebugMessage.LogWarning(true, this, "Removed counter at index " + i + ". no couroutine found");
                    counterCollection.RemoveAt(i);
                    continue;
                }

                //If everything went fine, break out of loop to prevent additional loops
                break;
            }

			if(hasStopped == false)
			{
                DebugMessage.LogWarning(debug, this, "No counter found for " + target.value);
            }

		}

        public void ClearCounter()
		{
            DebugMessage.Log(debug, this, "Clear Counter");

            foreach(Counter targetCounter in counterCollection)
			{
                // Stops each counter that has a coroutine handle; target values keep whatever they
                // reached.
                if (targetCounter.countCoroutine != null)
                {                    
                    coroutineRunner.StopCoroutine(targetCounter.countCoroutine);
				}
			}

            counterCollection = new List<Counter>();
		}

	}
}
