/*
 * Gives components one list-valued field that is either an inline list or a shared runtime set
 * asset. Reads, whole-list writes, adds, range adds and clears are routed to whichever store
 * useConstant selects. Reads fall back to the inline list when the set cannot be read.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    /// <summary>
    /// Holds either a constant list of items or a runtimeset, and reads or changes the items of whichever one is in use.
    /// </summary>
    public class RuntimeSetReference<T, VarT, RunT> : RuntimeSetReferenceBaseClass
        where VarT : Variable<T, VarT>
        where RunT : RuntimeSet<T, VarT, RunT>
    {

    #region Value store

        [SerializeField] public RunT variable;

        [SerializeField] public bool useConstant = true;

        /// <summary>
        /// Starts as an empty list so Add and AddRange work in constant mode without a null check.
        /// </summary>
        [SerializeField] public List<T> constantValue = new List<T>();

        public List<T> value
        {
            get
            {
                try
                {
                    // With no set assigned, variable.GetItems() throws and the catch returns
                    // constantValue.
                    return useConstant ? constantValue : variable.GetItems();
                }
                catch (Exception e)
                {
                    DebugMessage.LogWarning(debug, this, "Cant get variable value, returning constant value. " + e);
                    return constantValue;
                }
            }
            set
            {
                // In constant mode the given list object is stored as is, so later changes made
                // through that list also show here.
                if (useConstant) { constantValue = value; }
                else
                {
                    try
                    {
                        DebugMessage.Log(debug, this, variable + " = " + value);
                        // A new list is built from value before SetItems; if value is null this
                        // constructor throws and the catch passes null to SetItems instead.
                        variable.SetItems(new List<T>(value));
                    }
                    catch (Exception e)
                    {
                        DebugMessage.LogWarning(debug, this, "Cant set variable value to null, setting to default(T). " + e);
                        variable.SetItems(null);
                    }
                }
            }
        }

    #endregion


        /// <summary>
        /// Add, AddRange and Clear have no fallback, so in set mode they need variable assigned.
        /// </summary>
        public void Add(T target)
        {
            if (useConstant) { constantValue.Add(target); }
            else { variable.Add(target); }
        }

        public void AddRange(List<T> targets)
        {
            if (useConstant) { constantValue.AddRange(targets); }
            else { variable.AddList(targets); }
        }

        public void Clear()
        {
            if (useConstant) { constantValue.Clear(); }
            else { variable.Clear(); }
        }

    }
}
