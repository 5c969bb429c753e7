using UnityEngine;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Parameterless overloads use the serialized index and itemAtIndex. Overloads given an index
    /// take the item from itemAtIndex. Overloads given an item take the serialized index.
    /// </summary>
    public class RuntimeSetAtIndex<T, RefT, VarT, RunT> : MonoBehaviourBase where RefT : Reference<T, VarT> where VarT : Variable<T, VarT> where RunT : RuntimeSet<T, VarT, RunT> // Generic
    {
        [Header("RuntimeSet At Index"), SerializeField] private RunT runtimeSet; // The runtimeset to add to
        [SerializeField] private RefT itemAtIndex; // The T to add
        [SerializeField] private IntReference index; // The index to add at


        #region Add At Index
        public void AddAtIndex(IntVariable index) // Add an item at index
        {
            Add(index.value, itemAtIndex.value);
        }

        public void AddAtIndex(int index)
        {
            Add(index, itemAtIndex.value);
        }

        public void AddAtIndex()
        {
            Add(index.value, itemAtIndex.value);
        }

        public void AddAtIndex(VarT item)
        {
            AddAtIndex(item.value);
        }

        public void AddAtIndex(T item)
        {
            Add(index.value, item);
        }


        private void Add(int index, T item)
        {
            // Debug
            DebugMessage.Log(debug, this, "Add At Index: " + index);

            // Bounds are handled by the set: an index past Count is logged and nothing is
            // inserted.
            runtimeSet.AddAtIndex(item, index);
        }
        #endregion


        #region Set At Index
        public void SetAtIndex(IntVariable index) // Set an item at index
        {
            Set(index.value, itemAtIndex.value);
        }

        public void SetAtIndex(int index)
        {
            Set(index, itemAtIndex.value);
        }

        public void SetAtIndex()
        {
            Set(index.value, itemAtIndex.value);
        }

        public void SetAtIndex(VarT item)
        {
            SetAtIndex(item.value);
        }

        public void SetAtIndex(T item)
        {
            Set(index.value, item);
        }


        private void Set(int index, T item)
        {
            // Debug
            DebugMessage.Log(debug, this, "Add At Index: " + index);

            // The index must name an existing slot; index == Count is logged and nothing changes.
            runtimeSet.SetAtIndex(item, index);
        }
        #endregion


        #region Get from index
        // Get an item from the runtimeset at index
        public void GetAtIndex(IntVariable index)
        {
            GetAtIndex(index.value);
        }

        // Get an item from the runtimeset at index
        public void GetAtIndex(int index)
        {
            DebugMessage.Log(debug, this, "Get At Index: " + index);
            // An out-of-range index gives default(T), which overwrites itemAtIndex instead of
            // keeping its old value.
            itemAtIndex.value = runtimeSet.GetItemAtIndex(index);
        }

        // Get an item from a runtimeset at index and store it in the variable
        public void GetAtIndex(VarT target)
        {
            // Debug
            DebugMessage.Log(debug, this, "Get At Index: " + index.value);
            // The target gets default(T) when the serialized index is out of range.
            target.value = runtimeSet.GetItemAtIndex(index.value);
        }

        // Get an item from the runtimeset at index
        public void GetAtIndex()
        {
            // Debug
            DebugMessage.Log(debug, this, "Get At Index: " + index.value);
            itemAtIndex.value = runtimeSet.GetItemAtIndex(index.value);
        }
        #endregion
    }
}
