using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one global player, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Base of every test: a fresh player, and helpers that make assets and scene objects as the editor would.</summary>
    public abstract class Scene : IDisposable
    {
        protected Scene() => EngineHost.Play();

        public virtual void Dispose() => EngineHost.Quit();

        protected static T Asset<T>(string name = null) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name ?? typeof(T).Name;
            return asset;
        }

        /// <summary>Adds a component with its fields set before Awake/OnEnable, as a scene load does.</summary>
        protected static T Add<T>(GameObject go, Action<T> setup = null) where T : Component
        {
            bool active = go.activeSelf;
            go.SetActive(false);
            var component = go.AddComponent<T>();
            setup?.Invoke(component);
            go.SetActive(active);
            return component;
        }

        protected static T Add<T>(string name, Action<T> setup = null) where T : Component => Add(new GameObject(name), setup);

        /// <summary>Points a Reference field at a variable asset, as the inspector does with "use constant" off.</summary>
        internal static V Link<V>(object owner, string field, V variable)
        {
            var reference = EngineHost.GetField(owner, field);
            EngineHost.SetField(reference, "useConstant", false);
            EngineHost.SetField(reference, "variable", variable);
            return variable;
        }

        protected static void Set(object target, string field, object value) => EngineHost.SetField(target, field, value);

        protected static T Get<T>(object target, string field) => (T)EngineHost.GetField(target, field);

        /// <summary>A counter wired to a UnityEvent, as an inspector listener would be.</summary>
        protected static Func<int> Count(UnityEngine.Events.UnityEvent e)
        {
            int n = 0;
            e.AddListener(() => n++);
            return () => n;
        }

        /// <summary>What a run of the example (or a section of it) printed.</summary>
        protected static string Printed(Action run)
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try { run(); }
            finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>An inactive template under a list object, as a menu's scene holds it.</summary>
        protected static T Template<T>(out GameObject list) where T : Component
        {
            list = new GameObject("list");
            var template = new GameObject("template");
            template.transform.SetParent(list.transform);
            template.SetActive(false);
            return template.AddComponent<T>();
        }

        protected static bool Logged(string part) => EngineHost.Logs.Any(l => l.message.Contains(part));

        protected static string TempFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "lanrevan-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
