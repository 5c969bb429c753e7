/*
 * Serializable non-generic base for pairs, adding nothing beyond the fields of ClassBase.
 */
using UnityEngine;
using UnityEngine.Events;
using LANREVAN.ModularSetup;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class DoubleValueBaseClass : ClassBase
    {
        
    }
}
