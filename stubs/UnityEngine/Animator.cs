// Stand-in for the Unity engine (not Unity itself): Animator parameters and a plain state per layer.
// A state plays for its length (one second unless given) of game time; normalizedTime runs from 0 up.
// The stand-in has no transitions: a state starts at once and IsInTransition is always false.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal int hash;
        internal float len;
        internal float normalized;
        public float normalizedTime => normalized;
        public float length => len;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, (int hash, float length, double start)> states =
            new Dictionary<int, (int, float, double)>();

        public float speed { get; set; } = 1f;

        public static int StringToHash(string name) => name == null ? 0 : name.GetHashCode();

        T Get<T>(string name) => parameters.TryGetValue(name, out var v) && v is T t ? t : default;

        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => Get<float>(name);
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => Get<int>(name);
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => Get<bool>(name);
        public void SetTrigger(string name) => parameters[name] = true;

        public void Play(string stateName, int layer = 0, float normalizedTime = 0f) => Play(stateName, layer, normalizedTime, 1f);

        /// <summary>Starts a state of the given length in seconds on a layer.</summary>
        public void Play(string stateName, int layer, float normalizedTime, float length) =>
            states[layer] = (StringToHash(stateName), length, Time.timeAsDouble - normalizedTime * length);

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!states.TryGetValue(layerIndex, out var s)) return new AnimatorStateInfo { len = 1f, normalized = 0f };
            return new AnimatorStateInfo { hash = s.hash, len = s.length, normalized = (float)((Time.timeAsDouble - s.start) * speed / s.length) };
        }

        public bool IsInTransition(int layerIndex) => false;
    }
}
