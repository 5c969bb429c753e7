using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.Playables;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Self is the concrete subclass, so AddList, OverwriteItems and RemoveList with a set argument
    /// only take another set of the same kind.
    /// </summary>
    public abstract class RuntimeSet<T, VarT, Self> : RuntimeSet where VarT : Variable<T, VarT> // Making class abstract and the Type a generic (T) makes it easier to make new and diverse runtimesets
    {
        [Header("RuntimeSet")]
        [SerializeField, Tooltip("If the list is filled at runtime, does it have to be cleared on enable")] private bool clearOnEnable; // Clear the list on enable of the runtimeset
        /// <summary>
        /// When false, Add skips items already present (List.Contains equality); AddAtIndex and
        /// SetAtIndex never check, so duplicates can still enter there.
        /// </summary>
        [SerializeField] private BoolReference allowDoubles;

        [Space, SubHeader("Calculate values"), HeaderInfo("Use the CalculateItemIndex methods to calculate this value, then get the value with GetCalculatedItemIndex method"), SerializeField]
        private IntReference calculatedIndexValue;

        [HeaderInfo("The getIndexValue is used by the GetItemAtIndex method"), SerializeField] private IntReference getIndex;

        /// <summary>
        /// Serialized, so entries set in the inspector stay until clearOnEnable or a Clear call
        /// empties them.
        /// </summary>
        [SerializeField] private List<T> items = new List<T>(); // Create a list of type T to hold all the runtime variables


        #region Item count - commands that return the amount of items in the runtime set
        /// <summary>
        /// GetRandom uses this count as the exclusive upper bound of its random range.
        /// </summary>
        public override int itemsCount 
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Items Amount");
                return items.Count;
            }
        }
        #endregion

        #region Enable - commands to setup the runtimeset, when selected on enable clears the runtimeset
        public override void Enable() // On enable if selected, clear the items
        {
            base.Enable(); // Call the base version too, otherwise no debugging and no clear assets

            DebugMessage.Log(debug, this, "OnEnable");
            if (clearOnEnable)
            {
                Clear();
            }
        }

        public override void Disable()
        {
            base.Disable();

            if (clearOnEnable)
            {
                DebugMessage.Log(debug, this, "Clear");
                items.Clear();
            }
        }
        #endregion


        #region Get From RuntimeSet - methods to take data from the runtimeset
        // Get From RuntimeSet : commands that return or edit the items in the runtime set

        public List<T> GetItems() // Return the items list
        {
            DebugMessage.Log(debug, this, "Get Items");

            // Returns the live list, not a copy: edits by the caller change the set, and adding or
            // removing while a caller loops over it throws.
            return items;
        }

        public T GetItemAtIndex(int index) // Gets the item at the index, return it
        {
            DebugMessage.Log(debug, this, "Get Item At Index " + index);

            // An out-of-range index logs an error and returns default(T) (null for references,
            // false or 0 for values) instead of throwing.
            try
            {
                return items[index];
            }
            catch
            {
                DebugMessage.LogError(true, this, "Index " + index + " does not exist");
                return default;
            }
        }

        /// <summary>
        /// Reads the serialized getIndex, not a parameter; on failure the target keeps its old
        /// value and the warning only shows with debug on.
        /// </summary>
        public void GetItemAtIndex(VarT target) // Gets the item at index, store it in the target
        {
            try
            {
                DebugMessage.Log(debug, this, "Get Item At Index " + getIndex.value);
                target.value = items[getIndex.value];
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Cant get item at index " + getIndex.value);
            }
        }

        public void GetRandom(VarT target) // Gets a random item from the items and store it in the target
        {
            DebugMessage.Log(debug, this, "Get Random and store in " + target);

            try
            {
                // The int upper bound is exclusive, so 3 items give an index of 0 to 2. An empty
                // set gives Range(0, 0) = 0, items[0] throws, and the target keeps its old value.
                target.value = items[UnityEngine.Random.Range(0, itemsCount)];
            }
            catch(Exception e)
            {
                DebugMessage.LogError(true, this, "Get Random Failed " + e);
                return;
            }
        }
        #endregion


        #region Set For RuntimeSet - commands to set the data of the runtimeset
        // Set For RuntimeSet : commands that set the items in the runtime set

        public void SetItems(List<T> input) // Sets the runtimeset to the values from the input
        {
            DebugMessage.Log(debug, this, "Set Items");

            // Copies the input so later edits to the caller's list don't reach this set; a null
            // input throws to the caller.
            items = new List<T>(input);
        }

        #region Calculate and Get calculated value
        public void CalculateItemIndex(VarT target) // Calculate the index of the target variable, calculate and store it in the calcluatedIndex
        {
            CalculateItemIndex(target.value);
        }

        public void CalculateItemIndex(T target) // Calculate the index of the target, store it in the calculatedIndex
        {
            DebugMessage.Log(debug, this, "Get index for " + target + " and store in getIndexValue");
            try
            {
                // IndexOf returns -1 when the target is absent, and that -1 is stored. With
                // doubles it gives the first occurrence.
                calculatedIndexValue.value = items.IndexOf(target);
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Cant get item index for " + target);
            }
        }

        public void GetCalculatedItemIndex(IntVariable target) // Get the calculated index value and store it in the target variable
        {
            DebugMessage.Log(debug, this, "Get Calculated Item Index in " + target);
            target.value = calculatedIndexValue.value;
        }
        #endregion
        #endregion

        #region Add To RuntimeSet - commands to add a list or item to the runtimeset

        public void AddList(Self targets) // Add a list to the current list
        {
            DebugMessage.Log(debug, this, "AddList: " + targets);

            try
            {
                // The copy lets a set add its own items: Add appends to the list, which would
                // break a loop over that same list.
                AddList(new List<T>((targets as RuntimeSet<T, VarT, Self>).items));
            }
            catch
            {
                DebugMessage.LogError(true, this, "Wrong type assigned in addlist method");
            }
        }

        public void AddList(List<T> targets)
        {
            DebugMessage.Log(debug, this, "AddList: " + targets);

            try
            {
                // Add catches its own failures, so one bad item doesn't stop the rest; this catch
                // only sees a null list.
                foreach (T target in targets)
                {
                    Add(target);
                }
            }
            catch
            {
                DebugMessage.LogError(true, this, "Wrong type assigned in addlist method");
            }

        }

        public virtual void Add(VarT target) // Add a copymethod, which gets the VariableType t as it fits the abstract class (defined in the other scripts)
        {
            DebugMessage.Log(debug, this, "Add Variable");

            try
            {
                Add(target.value); // With the La target already cast to the VarT, the cast of t will also work.
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant add " + target + " to the runtime set, type mismatch");
            }

        } // Add the item to the items list if it not allready exsists

        public void Add(T t) // Real add method
        {
            try
            {
                DebugMessage.Log(debug, this, "Add");

                // For a null item, t.ToString() throws before items.Add, so Add drops it with a
                // warning and never stores null.
                if (!items.Contains(t) || allowDoubles.value) // If the item is not yet in the list
                {
                    DebugMessage.Log(debug, this, "Added " + t.ToString());
                    items.Add(t); // Add it or if allowdoubles is enabled add it anyway
                }
                else
                {
                    DebugMessage.LogWarning(debug, this, "Cant Add " + t.ToString() + ", item is allready in the list");
                }
            }
            catch
            {
                DebugMessage.LogWarning(debug, this, "Can't add");
            }
        }
        #endregion

        #region Add, Set and Overwrite To RuntimeSet At An Index - commands to add, set or overwrite the runtimeset on a specific index
        public void AddAtIndex(T target, int index)
        {
            DebugMessage.Log(debug, this, "Add " + target + " at index " + index);

            try
            {
                // Insert accepts index == Count (append); beyond that it throws and is logged. No
                // duplicate check here.
                items.Insert(index, target);
            }
            catch
            {
                DebugMessage.Log(true, this, "Cant add item at index");
            }
        }

        public void OverwriteItems(Self targets)
        {
            DebugMessage.Log(debug, this, "Set items to " + targets);
            // Unlike AddList, there is no try here: a null or mismatched set throws to the caller.
            SetItems(new List<T>((targets as RuntimeSet<T, VarT, Self>).items));
        }

        public void SetAtIndex(T target, int index) // Set item at index - can be used when the list contains null values
        {
            DebugMessage.Log(debug, this, "Add " + target + " at index " + index);

            try
            {
                // Only replaces an existing slot; index == Count throws here although AddAtIndex
                // would accept it.
                items[index] = target;
            }
            catch
            {
                DebugMessage.Log(true, this, "Cant add item at index");
            }
        }
        #endregion

        #region Remove from RuntimeSet - Remove a list, remove a range of items or remove items at a specific index or based on an item
        public void RemoveList(Self targets) // Remove a list of itesm from the current items list
        {
            DebugMessage.Log(debug, this, "RemoveList: " + targets);

            try
            {
                RemoveList(new List<T>((targets as RuntimeSet<T, VarT, Self>).items));
            }
            catch
            {
                DebugMessage.LogError(true, this, "Wrong type assigned in removelist method");
            }
        }

        public void RemoveList(List<T> targets) // Remove a list of itesm from the current items list
        {
            DebugMessage.Log(debug, this, "RemoveList: " + targets);

            // No try here, so a null list throws to the caller. Each Remove deletes one occurrence
            // per listed item.
            foreach (T target in targets)
            {
                Remove(target);
            }
        }

        public void RemoveRange(int start, int amount)
        {
            DebugMessage.Log(debug, this, "Remove Range from index " + start + " for " + amount + " items");

            try
            {
                // The whole range must fit: with 5 items, RemoveRange(3, 3) throws and removes
                // nothing.
                items.RemoveRange(start, amount);
            }
            catch
            {
                DebugMessage.LogError(true, this, "Index out of range");
            }
        }

        public void RemoveAtIndex(IntVariable index)
        {
            RemoveAtIndex(index.value);
        }

        public void RemoveAtIndex(int index)
        {
            DebugMessage.Log(debug, this, "Remove item at index " + index);

            try
            {
                items.RemoveAt(index);
            }
            catch
            {
                DebugMessage.LogError(true, this, "Index out of range");
            }
        }

        public void Remove(VarT target)// Remove a copymethod, which gets the VariableType t as it fits the abstract class ()
        {
            DebugMessage.Log(debug, this, "Remove Variable");

            try
            {
                Remove(target.value); // With the La target already cast to the VarT, the cast of t will also work.
            }
            catch
            {
                DebugMessage.LogError(true, this, "Cant remove " + target + " from the runtime set, type mismatch");
            }

        }

        public void Remove(T t) // Real remove method
        {
            DebugMessage.Log(debug, this, "Remove");
            // List.Remove deletes only the first match, so with doubles other copies remain;
            // absent items are ignored silently.
            if (items.Contains(t)) // If the item is in the list
            {
                DebugMessage.Log(debug, this, "Removed " + t);
                items.Remove(t); // Remove it
            }
        }

        public void Clear() // Removes all the items from the items list
        {
            DebugMessage.Log(debug, this, "Clear");

            items.Clear();
        }
        #endregion

        #region Utility
        public void ShuffleItems()
        {
            DebugMessage.Log(debug, this, "Shuffle Items");
            items.Shuffle();
        }

        public void GetItemCount(IntVariable target)
        {
            DebugMessage.Log(debug, this, "GetItemCount in " + target);
            target.value = items.Count;
        }
        
        public void EnableItems()
        {
            DebugMessage.Log(debug, this, "Enable items in");

            List<ScriptableObjectBase> itemsCopy = new List<ScriptableObjectBase>(items as IEnumerable<ScriptableObjectBase>);
            foreach (var item in itemsCopy)
            {
                item.Enable();
            }
        }
        #endregion

        public bool Contains(T target)
        {
            DebugMessage.Log(debug, this, "Contians");
            return items.Contains(target);
        }
    }
}
