/*
 * Asset counterpart of ForEachComponent: holds a serialized ForEach and passes OnForEach and
 * StopForEach on to it, so events can drive the loop.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.ForEach
{
    public class ForEachSO<T> : ScriptableObjectBase where T : ForEach
    {
        [Header("For Each Component")]
        [SerializeField] protected T forEach;

        public void OnForEach()
        {
            DebugMessage.Log(debug, this, "On For Each");
            forEach.OnForEach();
        }

        public void StopForEach()
        {
            DebugMessage.Log(debug, this, "Stop For Each");
            forEach.StopForEach();
        }
    }
}
