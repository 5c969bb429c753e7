/*
 * Writes today's date in long form, or the date daysForFutureDate days ahead in short form, into a
 * StringVariable. Both are recomputed from the local clock on each call and formatted by the
 * current culture.
 */
namespace LANREVAN.ModularSetup
{
    using System;
    using UnityEngine;
    public class DynamicDate : MonoBehaviour
    {
        [Header("Current date gets")]
        string longDateCurrent;
        [Header("Future date set added days")]
        [SerializeField] int daysForFutureDate;
        [Header("Future date gets")]
        string shortDateFuture;

        void GetDate()
        {
            DateTime dateTimeCurrent = DateTime.Now;
            // Adds N days. For example, N = 2 gives the date 2 days later.
            DateTime dateTimeFuture = dateTimeCurrent.Add(TimeSpan.FromDays(daysForFutureDate));
            longDateCurrent = dateTimeCurrent.ToLongDateString();
            shortDateFuture = dateTimeFuture.ToShortDateString();
        }
        public void GetFutureDate(StringVariable output)
        {
            GetDate();
            output.SetValue(shortDateFuture);
        }
        public void GetCurrentDate(StringVariable output)
        {
            GetDate();
            output.SetValue(longDateCurrent);
        }
    }
}
