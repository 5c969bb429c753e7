// Stand-in for the Unity engine (not Unity itself): Animator parameters and a plain state per layer.
// A state plays for its length (one second unless given) of game time; normalizedTime runs from 0 up.
// The stand-in has no transitions: a state starts at once and IsInTransition is always false.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal float normalized;
        public float normalizedTime => normalized;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, (float length, double start)> states = new Dictionary<int, (float, double)>();

        T Get<T>(string name) => parameters.TryGetValue(name, out var v) && v is T t ? t : default;

        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => Get<int>(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => Get<bool>(name);
        public void SetTrigger(string name) => parameters[name] = true;

        /// <summary>Starts a state of the given length in seconds on a layer.</summary>
        public void Play(string stateName, int layer, float normalizedTime, float length) =>
            states[layer] = (length, Time.timeAsDouble - normalizedTime * length);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!states.TryGetValue(layerIndex, out var s)) return new AnimatorStateInfo { normalized = 0f };
            return new AnimatorStateInfo { normalized = (float)((Time.timeAsDouble - s.start) / s.length) };
        }

        public bool IsInTransition(int layerIndex) => false;
    }
}
