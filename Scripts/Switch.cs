/*
 * Holds an on/off state and, at start and on every Toggle or Set, raises a bool event with the
 * state, one with its inverse, and then either the on or the off event.
 */
using UnityEngine;
using UnityEngine.Events;

public class Switch : MonoBehaviour
{
    [SerializeField] private bool isOn;
    public bool IsOn => isOn;

    [Header("Events")]
    [SerializeField] private UnityEvent<bool> onSwitched;
    [SerializeField] private UnityEvent<bool> onSwitchedInverse;

    [SerializeField] private UnityEvent onSwitchedOn;
    [SerializeField] private UnityEvent onSwitchedOff;

    /// <summary>
    /// Raising the events at start pushes the serialized initial state to listeners before any
    /// change.
    /// </summary>
    private void Start()
    {
        InvokeSwitchedEvents();
    }

    public void Toggle()
    {
        isOn = !isOn;

        InvokeSwitchedEvents();
    }

    /// <summary>
    /// The events fire even when on equals the current state.
    /// </summary>
    public void Set(bool on)
    {
        isOn = on;

        InvokeSwitchedEvents();
    }

    private void InvokeSwitchedEvents()
    {
        onSwitched?.Invoke(isOn);
        onSwitchedInverse?.Invoke(!isOn);

        if (isOn)
        {
            onSwitchedOn?.Invoke();
        }
        else
        {
            onSwitchedOff?.Invoke();
        }
    }
}
