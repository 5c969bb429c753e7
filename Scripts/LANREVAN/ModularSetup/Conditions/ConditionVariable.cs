/*
 * Generic condition base that compares a reference against a value. Each side comes from a
 * variable asset if one is assigned, and from an inline field otherwise. Subclasses implement
 * IsMet with conditionReference and conditionValue, which look up their source again on every
 * read. They can hide either pair of fields in the inspector through the two show flags.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Conditions
{
    public abstract class ConditionVariable<T, VarT> : ConditionBase
    {
        [HeaderInfo("The refrence is checked against the value checking the condition, the Scriptable Object value has first pick: if null the normal value is used")]
        [Space]
        [ShowWithBool(nameof(showValueVariableInInspector), true)]
        [HeaderInfo("Value, to be checked agaist the refrence")]
        [Tooltip("Value for checking the condition against the refrence")]
        [SerializeField] T value;
        [ShowWithBool(nameof(showValueVariableInInspector), true)]
        [Tooltip("variableValue for checking the condition against the refrence, if field is empty the value field is used")]
        [SerializeField] VarT variableValue;
        /// <summary>
        /// If varValue is unassigned, or the as-cast gives null, reading .value throws; the catch
        /// logs that and the inline value is returned.
        /// </summary>
        internal virtual T GetConditionValue(T _value, VarT varValue)
        {
            try
            {
                return (varValue as Variable<T, VarT>).value;
            }
            catch
            {
                DebugMessage.Log(debug, this, "variableValue not assigned, using value");
            }

            return _value;
        }
        public T conditionValue
        {
            get
            {
                return GetConditionValue(value, variableValue);
            }
        }

        [Space]
        [ShowWithBool(nameof(showRefrenceVariableInInspector), true)]
        [HeaderInfo("Refrence, to be checked for this condition")]
        [SerializeField] T refrence;
        [ShowWithBool(nameof(showRefrenceVariableInInspector), true)]
        [SerializeField] VarT variableRefrence;

        /// <summary>
        /// Mirrors GetConditionValue for the reference side.
        /// </summary>
        internal virtual T GetConditionRefrence(T _refrence, VarT varRefrence)
        {
            try
            {
                return (varRefrence as Variable<T, VarT>).value;
            }
            catch
            {
                DebugMessage.Log(debug, this, "variableRefrence not assigned, using refrence");
            }

            return _refrence;
        }
        public T conditionReference
        {
            get
            {
                return GetConditionRefrence(refrence, variableRefrence);
            }
        }

        /// <summary>
        /// For a value type T the comparison with null is always false, so only reference types can
        /// warn; the warning is also skipped while the reference fields are hidden.
        /// </summary>
        internal override void CheckRefrence()
        {
            if (conditionReference == null && showRefrenceVariableInInspector)
            {
                DebugMessage.LogWarning(debug, this, "refrence voor de condition is Null");
            }
        }

        /// <summary>
        /// Read by the ShowWithBool attributes on the fields above; subclasses switch them off in
        /// OnEnable when they leave those fields unused.
        /// </summary>
        [HideInInspector] public bool showValueVariableInInspector = true;
        [HideInInspector] public bool showRefrenceVariableInInspector = true;
        public void ShowValueVariable(bool show)
        {
            DebugMessage.Log(debug, this, $"Show value variable = {show}");
            this.showValueVariableInInspector = show;
        }

        public void ShowRefrenceValueVariable(bool show)
        {
            DebugMessage.Log(debug, this, $"Show refrence variable = {show}");
            this.showRefrenceVariableInInspector = show;
        }
    }
}
