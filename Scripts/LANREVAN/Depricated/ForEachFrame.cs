/*
 * Invokes onFrame once per frame until StopForEach sets the stop flag.
 */
using System.Collections;
using UnityEngine;
using LANREVAN.ModularSetup;

namespace LANREVAN.Depricated
{
    public class ForEachFrame : ForEachDEPRICATED
    {
		[Header("For Each Frame")]
        [HeaderInfo("Raised every frame until stopped")]
        [SerializeField] UnityEvent onFrame;
        internal override IEnumerator ForEachRoutine()
        {
            while (!stopForEach)
            {
                onFrame.OnInvoke(this);
                // Waiting for the end of the frame allows one invocation per frame, made after
                // rendering.
                yield return new WaitForEndOfFrame();
            }
        }
	}
}
