/*
 * Serializable pair of two values of any types; Setup assigns both at once, and both fields stay
 * public.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace LANREVAN.ModularSetup
{
    [System.Serializable]
    public class DoubleValue<T1, T2> : DoubleValueBaseClass
    {
        public T1 value1;
        public T2 value2;

        public void Setup(T1 _value1, T2 _value2)
        {
            value1 = _value1;
            value2 = _value2;
        }
    }
}
