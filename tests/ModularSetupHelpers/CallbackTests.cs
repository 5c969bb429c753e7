/*
 * Checks three scene callbacks. One component relays a playable director's started, paused and
 * stopped events. Another raises hit and no-longer-hit events from particle collisions, and a
 * raycast asset reports a hit or a miss and stores the hit transform.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;
using UnityEngine.Playables;
using Xunit;

namespace Tests.ModularSetupHelpers
{
    public class CallbackTests : Scene
    {
        [Fact]
        public void DirectorEventsReachTheCallbacksOnce()
        {
            var go = new GameObject("timeline");
            var director = go.AddComponent<PlayableDirector>();
            var events = new List<string>();
            // The object is inactive while the callback component is added, so the component only
            // goes live when the object is activated below.
            go.SetActive(false);
            // The callbacks type is looked up by full name in the assembly that holds
            // TransformRaycastGet's base type.
            var callbacks = (MonoBehaviour)go.AddComponent(typeof(TransformRaycastGet).BaseType.Assembly.GetType("LANREVAN.ModularSetup.PlayableDirectorCallbacks"));
            foreach (var name in new[] { "onStarted", "onPaused", "onStopped" })
                Get<UnityEvent>(callbacks, name).AddListener(() => events.Add(name));

            go.SetActive(true);
            director.Pause();
            director.Stop();
            // Disabling and re-enabling must not double the relay, so the final Play adds one
            // onStarted, not two.
            callbacks.enabled = false;
            callbacks.enabled = true;
            director.Play();

            Assert.Equal(new[] { "onStarted", "onPaused", "onStopped", "onStarted" }, events);

            // A clone of the object relays its own director's Play exactly once.
            var clone = Object.Instantiate(go);
            var cloneStarted = Count(Get<UnityEvent>(clone.GetComponent(callbacks.GetType()), "onStarted"));
            clone.GetComponent<PlayableDirector>().Play();
            Assert.Equal(1, cloneStarted());
        }

        [Fact]
        public void ParticleHitsRaiseHitThenNoLongerHit()
        {
            var listed = new GameObject("listed").AddComponent<ParticleSystem>();
            var unlisted = new GameObject("unlisted").AddComponent<ParticleSystem>();
            var set = Asset<ParticleSystemRuntimeSet>();
            set.Add(listed);
            // any has no targets and counts hits from any particle system, while only is limited
            // to the runtime set holding listed.
            var any = Add<OnHitByParticleSystems>("any");
            var only = Add<OnHitByParticleSystems>("only", o => Set(o, "targets", set));
            var hit = Count(Get<UnityEvent>(any, "onHit"));
            var over = Count(Get<UnityEvent>(any, "onNoLongerHit"));
            var onlyHit = Count(Get<UnityEvent>(only, "onHit"));

            // Hits on two frames in a row raise onHit each time without onNoLongerHit. The next
            // frame without a hit raises onNoLongerHit once.
            any.SendMessage("OnParticleCollision", unlisted.gameObject);
            EngineHost.Frame();
            any.SendMessage("OnParticleCollision", unlisted.gameObject);
            EngineHost.Frame();
            Assert.Equal(2, hit());
            Assert.Equal(0, over());
            EngineHost.Frame();
            Assert.Equal(1, over());

            // The unlisted system is ignored, so only the listed hit counts.
            only.SendMessage("OnParticleCollision", unlisted.gameObject);
            only.SendMessage("OnParticleCollision", listed.gameObject);
            Assert.Equal(1, onlyHit());
        }

        [Fact]
        public void RaycastFindsSolidCollidersWithinReach()
        {
            var eye = new GameObject("eye").transform;
            var wall = new GameObject("wall").AddComponent<BoxCollider>();
            // A unit box at z = 1.5 has its near face at z = 1, in the path of a ray cast forward
            // from the origin. The trigger box at the origin is not the one reported.
            wall.transform.position = new Vector3(0, 0, 1.5f);
            var glass = new GameObject("glass").AddComponent<BoxCollider>();
            glass.isTrigger = true;
            var ray = Asset<TransformRaycastGet>();
            Get<TransformReference>(ray, "startPoint").value = eye;
            Get<Vector3Reference>(ray, "direction").value = Vector3.forward;
            Get<LayerMaskReference>(ray, "layerMask").value = ~0;
            var found = Get<TransformReference>(ray, "hitObject");
            var hits = Count(Get<UnityEvent>(ray, "onRayCastHit"));
            var misses = Count(Get<UnityEvent>(ray, "onRayCastNoHit"));

            ray.OnRaycastGet();
            Assert.Same(wall.transform, found.value);
            // At z = 3 the near face is at 2.5 and the cast misses, so the ray's reach is shorter
            // than that.
            wall.transform.position = new Vector3(0, 0, 3f);
            ray.OnRaycastGet();

            Assert.Equal(1, hits());
            Assert.Equal(1, misses());
        }
    }
}
