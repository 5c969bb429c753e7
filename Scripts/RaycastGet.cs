/*
 * Casts a ray of up to 2 units from startPoint along direction, ignoring trigger colliders and
 * layers outside layerMask. On a hit it stores the hit object's T component in hitObject and
 * raises onRayCastHit, and on a miss it raises onRayCastNoHit.
 */
using System;
using UnityEngine;
using LANREVAN.ModularSetup;

public class RaycastGet<T, VarT, RefT> : ScriptableObjectBase
where RefT : Reference<T, VarT>
{
    [Header("Raycast Get")]
    [SerializeField] protected TransformReference startPoint;
    [SerializeField] protected RaycastHit hit;
    [SerializeField] protected LayerMaskReference layerMask;
    [SerializeField] protected Vector3Reference direction;
    [SerializeField] protected RefT hitObject;
    [SerializeField] protected UnityEvent onRayCastHit;
    [SerializeField] protected UnityEvent onRayCastNoHit;
    public void OnRaycastGet()
    {
        DebugMessage.Log(debug, this, "On Raycast Get");
        // The result is written into the serialized hit field, where it stays readable after the
        // call.
        if (Physics.Raycast(startPoint.value.position, direction.value, out hit, 2f, layerMask.value, QueryTriggerInteraction.Ignore))
        {
            // we hit something
            try
            {
                // If storing the component throws, the error is logged and onRayCastHit is not
                // raised.
                hitObject.value = hit.transform.GetComponent<T>();
                onRayCastHit.OnInvoke(this);
            }
            catch (Exception e)
            {
                DebugMessage.LogError(true, this, "Cant get hitObject. " + e);
            }
        }
        else
        {
            DebugMessage.Log(debug, this, "No Hit");
            onRayCastNoHit.OnInvoke(this);
        }
    }
}
