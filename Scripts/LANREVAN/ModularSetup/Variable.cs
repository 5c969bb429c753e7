using System;
using UnityEngine;

namespace LANREVAN.ModularSetup
{
	///<summary>
	///Base class each set of simple variables inherits from.
	///</summary>

	public abstract class Variable<T, Self> : VariableBase
	{
		//Editor Inspector window functions
		[Header("Variable")]
		[Tooltip("The value for this variable")]
		[SerializeField]
		private T Value;

		[Space()]
		[Tooltip("Does the variable have a default value?")]
		[SerializeField]
		private bool hasDefaultValue = false;

		[ShowWithBool("hasDefaultValue", true)]
		[SerializeField]
		internal T defaultValue;

		///<summary>
		///Variables have a GUID. this GUID can be used save and load them, without the need for a hardref
		///</summary>
		[Space()]
		[ReadOnly, HideInInspector]
		public string valueGUID;

		///<summary>
		///Variables have a ID. this ID is a more machine-based version of a GUID, wich increase the chance of a correct assignement, when doing remote saves.
		///</summary>
		[ReadOnly, HideInInspector]
		public int valueID;

		/// <summary>
		/// Every read and write logs when debug is on, so value += x logs once for the read and
		/// once for the write.
		/// </summary>
		public T value
		{
			get
			{
				DebugMessage.Log(debug, this, "Get value " + (Value != null ? Value.ToString() : "null"));
				return Value;
			}
			set
			{
				DebugMessage.Log(debug, this, "Set value to " + (value != null ? value.ToString() : "null"));
				Value = value;
			}
		}

		/// <summary>
		/// Disable and Enable both reset to the default. Without one, the last value carries over.
		/// </summary>
		public override void Disable()
		{
            base.Disable();
            ResetValueToDefault();
		}

		public override void Enable()
		{
            base.Enable();
            ResetValueToDefault();
        }

		public override void ResetValueToDefault()
		{
			if (hasDefaultValue)
			{
                DebugMessage.Log(debug, this, "Reset value to default");
                // Writes through the value property, not SetValue, so overrides such as
                // BoolVariable's events do not fire.
                value = defaultValue;
            }
			else
			{
                DebugMessage.Log(debug, this, "Cant reset to default, it has no defaultvalue");
            }
        }

		public void SetValueAsVariable(Self target)
		{
            DebugMessage.Log(debug, this, "Set value as variable " + target);
            // A null target fails this check and logs Wrong type instead of throwing.
            Variable<T, Self> targetVariable = target as Variable<T, Self>;
			if(targetVariable != null)
			{
				// Goes through SetValue so subclass overrides still run.
				this.SetValue(targetVariable.value);
			} else
			{
                DebugMessage.LogError(true, this, "Wrong type");
            }
        }

		public virtual void SetValue(T target)
		{
            // For value types the null check is never true, so they are stored unchanged.
            value = (target == null) ? default(T) : target;
        }

		public T GetValue()
		{
			return value;
        }

		public void GetValueAsString(StringVariable target)
		{
            DebugMessage.Log(debug, this, "Get Value As String in " + target);
			// Throws a NullReferenceException when the held reference is null.
			target.value = value.ToString();
        }

		public void Clear()
		{
            DebugMessage.Log(debug, this, "Clear, set value to " + default(T));
            // Bypasses SetValue as well, so no subclass events fire.
            value = default(T);
		}
	}
}
