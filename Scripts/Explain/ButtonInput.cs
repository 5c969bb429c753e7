using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using static System.Math;
using Input = UnityEngine.Input;

namespace Explain
{
    public class ButtonInput : MonoBehaviour
    {
        [SerializeField]
        string modifierControlPath;

        [SerializeField]
        int actionType = 0;

        [SerializeField]
        string keyControlPath = "<Keyboard>/anyKey";

        public KeyCode KeyCode;

        [Space]
        [Tooltip("Set to a value higher than 0 if you need the button pressed for longer before the OnLongPress event is triggered.")]
        public float MinLongPressDuration;

        public uint Priority;

        static uint priorityThreshold = 0;
        static readonly Dictionary<object, uint> priorityLocks = new Dictionary<object, uint>();

        [SerializeField]
        bool editorOnly;

        [Header("Events")][FormerlySerializedAs("onButtonPressed")][SerializeField]
        UnityEvent onPressed;
        [FormerlySerializedAs("onButtonHeld")][SerializeField]
        UnityEvent onLongPress;
        [FormerlySerializedAs("onButtonReleased")][SerializeField]
        UnityEvent onReleased;

        Coroutine longPressRoutine;

        [RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.SubsystemRegistration)]
        static void InitializeOnLoad()
        {
            priorityLocks?.Clear();
            priorityThreshold = 0;
        }

        public UnityEvent OnPressed => onPressed ??(onPressed = new UnityEvent());

        public UnityEvent OnLongPress => onLongPress ??(onLongPress = new UnityEvent());

        public UnityEvent OnReleased => onReleased ??(onReleased = new UnityEvent());

        void Update()
        {
            if (Input.GetKeyDown(KeyCode))
            {
                TryInvoke(true);
            }
            else if (Input.GetKeyUp(KeyCode))
            {
                TryInvoke(false);
            }
        }

        public static void IgnoreAllWithLowerPriority(object locker, uint minPriority)
        {
            if (priorityLocks.ContainsKey(locker))
            {
                if (minPriority > 0)
                {  
                    priorityLocks[locker] = minPriority;
                }
                else
                {
                    priorityLocks.Remove(locker);
                }
            }
            else if (minPriority > 0)
            {
                priorityLocks.Add(locker, minPriority);
            }

            priorityThreshold = 0;
            if (priorityLocks.Count > 0)
            {
                foreach (var p in priorityLocks)
                {
                    priorityThreshold = Max(priorityThreshold, p.Value);
                }
            }
        }

        void TryInvoke(bool isDown)
        {
            #if !UNITY_EDITOR
            if (editorOnly)
            {
                return;
            }
            #endif

            if(Priority < priorityThreshold) { return; }

            if (isDown)
            {
                onPressed?.Invoke();
                if(MinLongPressDuration > 0)
                {
                    longPressRoutine = StartCoroutine(InvokeLongPress());
                }
            }
            else
            {
                if(longPressRoutine != null)
                {
                    StopCoroutine(longPressRoutine);
                    longPressRoutine = null;
                }
                onReleased?.Invoke();
            }
        }

        IEnumerator InvokeLongPress()
        {
            yield return  new WaitForSeconds(MinLongPressDuration);
            onLongPress?.Invoke();
        }
    }
}
