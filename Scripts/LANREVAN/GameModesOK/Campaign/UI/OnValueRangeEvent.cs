/*
 * Holds an inclusive range read from two float references, and Check raises one of two events
 * depending on whether the given value falls inside it.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.GameModesOK.Campaign.UI
{
	[System.Serializable]
	public class OnValueRangeEvent : ClassBase
	{
		[Header("On Value Range Event")]
		public FloatReference startValue;
		public FloatReference endValue;
		public UnityEvent OnInRangeEvent;
		public UnityEvent OnNotInRangeEvent;
		public void Check(float value)
		{
			DebugMessage.Log(debug, this, "Check");
			// Both ends are inclusive, so with start 5 and end 8 a value of 8 raises the in-range
			// event; if start exceeds end, every value takes the not-in-range path.
			if (value >= startValue.value && value <= endValue.value)
			{
				DebugMessage.Log(debug, this, "value is in range of " + startValue.value + "/" + endValue.value + " raising onInRangeEvent");
				OnInRangeEvent.OnInvoke(this);
				return;
			}
			DebugMessage.Log(debug, this, "value is NOT in range of " + startValue.value + "/" + endValue.value + " raising onNotInRangeEvent");
			OnNotInRangeEvent.OnInvoke(this);
		}
	}
}
