/*
 * Writes a random integer between two configured bounds into an IntVariable.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
	[CreateAssetMenu(menuName = "ScriptableObjects/Misc/RandomEntryInRange/Int")]
    public class IntRandomEntryInRange : ScriptableObjectBase
    {
        [Header("IntRandomEntryInRange")]
        [SerializeField]
        private IntReference minRange;
        [SerializeField]
        private IntReference maxRange;

        public void GetRandomInRange(IntVariable target)
        {
            DebugMessage.Log(debug, this, "GetRandomInRange");
            // The int overload of Random.Range excludes the maximum: bounds 1 and 6 give 1 to 5,
            // and equal bounds return that value.
            target.SetValue(Random.Range(minRange.value, maxRange.value));
            DebugMessage.Log(debug, this, "returned " + target.value);
        }

    }
}
