using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class RandomEntry<T, VarT, RunT> : ScriptableObjectBase where VarT : Variable<T, VarT> where RunT : RuntimeSet<T, VarT, RunT>
    {
        [Header("Random Entry"), SerializeField]
        internal RunT runtimeSet; // The list of entries
        [SerializeField] private IntReference entryIndex; // The index of the chosen entry

        public virtual void GetRandom(VarT var) // gets a random entry from the list and stores it into the variable var
        {
            // The upper bound is exclusive: 4 items give 0 to 3. The set must not be empty,
            // because index 0 is then looked up and throws.
            entryIndex.value = Random.Range(0, runtimeSet.itemsCount); // Get a random value
            var.SetValue(runtimeSet.GetItems()[entryIndex.value]); // Set the value with random entry's value
        }
    }
}
