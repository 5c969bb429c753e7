/*
 * Divides startValue by divisionValue and stores the integer quotient in endValue when Devide is
 * called.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class DivideInt : MonoBehaviourBase
    {
        [Header("DEPRICATED USE INTVARIABLE INSTEAD")]
        [Header("Divide Int")]
        [SerializeField] IntReference startValue = default;
        [SerializeField] IntReference endValue = default;
        [SerializeField] IntReference divisionValue = default;

        public void Devide()
        {
            DebugMessage.Log(debug, this, "Devide");

            // Integer division truncates toward zero: 7 / 2 gives 3 and -7 / 2 gives -3; a
            // divisionValue of 0 throws DivideByZeroException.
            endValue.value = startValue.value / divisionValue.value;
        }
    }
}
