/*
 * Runtime set of value pairs that can look items up or remove them by either half of the pair.
 * GetItem writes the first pair whose value1 or value2 equals the target into getItemResult, and
 * SetGetItemResultTarget can point that reference at a chosen variable. Comparisons use the
 * default equality comparer, so strings compare by content.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public abstract class DoubleValueRuntimeSet<DVT, VarDVT, RefDVT, RunDVT, V1, VarV1, V2, VarV2> : RuntimeSet<DVT, VarDVT, RunDVT>
        where DVT : DoubleValue<V1, V2>
        where VarDVT : Variable<DVT, VarDVT>
        where RefDVT : Reference<DVT, VarDVT>
        where VarV1 : Variable<V1, VarV1>
        where VarV2 : Variable<V2, VarV2>
    {
        [Header("Double Value RuntimeSet")]
        [HeaderInfo("used to store the result for the GetItem methods")]
        [SerializeField] private RefDVT getItemResult;


        public void GetItem(VarV1 target)
        {
            GetItem(target.value);
        }
        /// <summary>
        /// Scans in the order GetItems returns and stops at the first match; for example, with
        /// pairs (a,1) and (a,2), GetItem("a") stores (a,1).
        /// </summary>
        public void GetItem(V1 target)
        {
            DebugMessage.Log(debug, this, $"Get Item by value 1 {target}");

            foreach (var item in GetItems())
            {
                DebugMessage.Log(debug, this, $"{item.value1} = {target}");

                if (EqualityComparer<V1>.Default.Equals(item.value1, target))
                {
                    getItemResult.value = item;
                    return;
                }
            }

            DebugMessage.LogWarning(debug, this, "No result");
        }

        public void GetItem(VarV2 target)
        {
            GetItem(target.value);
        }
        public void GetItem(V2 target)
        {
            DebugMessage.Log(debug, this, $"Get Item by value 2 {target}");

            foreach (var item in GetItems())
            {
                if (EqualityComparer<V2>.Default.Equals(item.value2, target))
                {
                    getItemResult.value = item;
                    return;
                }
            }

            DebugMessage.LogWarning(debug, this, "No result");
        }

        public void SetGetItemResultTarget(VarDVT target) 
        {
            DebugMessage.Log(debug, this, $"Set Get Item Result Target");
            getItemResult.variable = target;
            // useConstant is cleared along with assigning the variable, so getItemResult switches
            // to that variable instead of staying on its constant.
            getItemResult.useConstant = false;
        }

        public void RemoveDoubleByValue1(V1 target)
        {
            foreach (var item in GetItems())
            {               
                if (EqualityComparer<V1>.Default.Equals(item.value1, target))
                {
                    // Only the first matching pair is removed; any later pairs with the same
                    // value1 stay in the set.
                    Remove(item);
                    return;
                }
            }
        }

        public void RemoveDoubleByValue2(V2 target)
        {
            foreach (var item in GetItems())
            {
                if (EqualityComparer<V2>.Default.Equals(item.value2, target))
                {
                    Remove(item);
                    return;
                }
            }
        }

        public void RemoveAllDoubleByValue1(V1 target)
        {
            // Matches are collected during the scan and removed in one RemoveList call after it
            // ends, not while GetItems is being enumerated. Example: with (a,1), (b,1) and (a,3),
            // RemoveAllDoubleByValue1("a") removes two pairs and leaves (b,1).
            var result = new System.Collections.Generic.List<DVT>();

            foreach (var item in GetItems())
            {
                if (EqualityComparer<V1>.Default.Equals(item.value1, target))
                {
                    result.Add(item);
                }
            }
            RemoveList(result);
        }
        public void RemoveAllDoubleByValue2(V2 target)
        {
            var result = new System.Collections.Generic.List<DVT>();

            foreach (var item in GetItems())
            {
                if (EqualityComparer<V2>.Default.Equals(item.value2, target))
                {
                    result.Add(item);
                }
            }
            RemoveList(result);
        }
    }
}
