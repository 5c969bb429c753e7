/*
 * Asset-based system that, once started, polls every listed input action in list order on a
 * coroutine, then waits a configurable delay before the next pass. The loop runs only while the
 * base system reports it is running, so StartSystem must call the base first. StopSystem stops the
 * coroutine during play and clears its handle before stopping the base.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Input
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Input/Player Input System")]
    public class PlayerInputSystem : SystemBase
    {
        [Header("Player Input System", order=0)]
        [HeaderInfo("This system updates the inputactions in the inputactions list", order=1)]
        [SerializeField]
        FloatReference inputUpdateDelayInSeconds;

        [SerializeField]
        List<InputAction> inputActions = new List<InputAction>();

        Coroutine checkInputCoroutine;

        public override void StartSystem()
        {
            base.StartSystem();
            checkInputCoroutine = coroutineRunner.StartCoroutine(CheckInput());
        }

        public override void StopSystem()
        {
            // The coroutine is stopped only in play mode, and the handle is cleared either way.
            if(UnityEngine.Application.isPlaying && checkInputCoroutine != null)
            {
                coroutineRunner.StopCoroutine(checkInputCoroutine);
            }
            checkInputCoroutine = null;
            
            base.StopSystem();
        }

        IEnumerator CheckInput()
        {
            DebugMessage.Log(debug, this, "CheckInput");
            // The running flag is rechecked after each wait, so stopping the base system ends the
            // loop at its next pass.
            while (isSystemRunning)
            {
               
                foreach (var inputAction in inputActions)
                {
                    inputAction.CheckInputAction(this);
                }
                // The delay is read on every pass, so a changed value applies to the next wait.
                // Frame-only checks such as key-down see just the frames on which a pass runs.
                yield return new WaitForSeconds(inputUpdateDelayInSeconds.value);
            }
        }
    }
}
