// The start. It plays Unity's part and no more: it makes the assets and the scene objects a designer
// would make in the editor, from the project's own classes, wires them as their inspector fields and
// UnityEvents would be wired, runs the engine stand-in's player loop, prints what happens and exits.
// Each part of the program has its section (a *Scene.cs file), run in one player session.
using System;
using UnityEngine;
using UnityEvent = LANREVAN.ModularSetup.UnityEvent;

namespace Example
{
    public static class Program
    {
        public static int Main()
        {
            EngineHost.Play();
            EngineHost.PersistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lanrevan-example");
            bool loaded = SaveLoadScene.Run();
            bool ok = ModularSetupScene.Run();
            ok &= PlayerScene.Run();
            ok &= InteractionScene.Run();
            ok &= IncidentsScene.Run();
            ok &= GameModesScene.Run();
            ok &= NetworkScene.Run();
            Console.WriteLine($"[{Time.time:0.00}s] The example ends after {Time.frameCount} frames");
            EngineHost.Quit();
            return ok && loaded && SaveLoadScene.Saved ? 0 : 1;
        }

        internal static T Asset<T>(string name) where T : ScriptableObject
        {
            var asset = ScriptableObject.CreateInstance<T>();
            asset.name = name;
            return asset;
        }

        internal static GameObject Child(GameObject parent, string name)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            return go;
        }

        internal static UnityEvent Event(object owner, string field) => (UnityEvent)EngineHost.GetField(owner, field);

        /// <summary>Points a reference field at a variable asset, as the inspector does with "use constant" off.</summary>
        internal static void Link(object owner, string field, ScriptableObject variable)
        {
            var reference = EngineHost.GetField(owner, field);
            EngineHost.SetField(reference, "useConstant", false);
            EngineHost.SetField(reference, "variable", variable);
        }
    }
}
