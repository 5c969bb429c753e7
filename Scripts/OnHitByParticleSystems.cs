/*
 * Raises onHit on particle collisions, limited to systems in the targets set when one is assigned,
 * and raises onNoLongerHit once hits stop. Each accepted hit restarts a short wait, so
 * onNoLongerHit fires only after two end-of-frame waits pass with no further accepted hit.
 */
using UnityEngine;
using LANREVAN.ModularSetup;

public class OnHitByParticleSystems : MonoBehaviourBase
{
    [Header("On Hit By Particle Systems")]
    [HeaderInfo("Used to detect hits from a particle system or specific particle systems. When targets are left blank any particle system hit raises the callback")]
    [SerializeField] ParticleSystemRuntimeSet targets;
    [SerializeField] UnityEvent onHit;
    [SerializeField] UnityEvent onNoLongerHit;
    Coroutine waitForNoLongerHitCoroutine = null;
    void OnParticleCollision(GameObject other)
    {
        DebugMessage.Log(debug, this, "On Particle Collision");
        // A null set accepts every collision without looking up the particle system.
        if (targets == null)
        {
            onHit.OnInvoke(this);
            CheckNoLongerHit();
            return;
        }
        try
        {
            ParticleSystem system = other.GetComponent<ParticleSystem>();
            if (targets.GetItems().Contains(system))
            {
                onHit.OnInvoke(this);
                CheckNoLongerHit();
            }
        }
        catch
        {
            DebugMessage.LogError(true, this, "Error on getting particlesystem");
        }
    }
    void CheckNoLongerHit()
    {
        // The pending wait is stopped first, so repeated hits keep pushing onNoLongerHit back
        // instead of raising it once per hit.
        if (waitForNoLongerHitCoroutine != null)
        {
            StopCoroutine(waitForNoLongerHitCoroutine);
        }
        waitForNoLongerHitCoroutine = StartCoroutine(WaitForNoLongerHit());
    }
    System.Collections.IEnumerator WaitForNoLongerHit()
    {
        // wait two frames to give the next overlap / maybe hit a chance to be detected
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        // raise callback
        onNoLongerHit.OnInvoke(this);
    }
}
