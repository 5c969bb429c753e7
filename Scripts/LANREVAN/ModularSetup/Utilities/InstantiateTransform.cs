/*
 * Clones the target transform's object under a parent and stores the clone in spawnedObject,
 * optionally setting the clone's active state afterwards. InstantiateAndSetActive depends on
 * Instantiate having filled spawnedObject before it reads it.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup.Utilities
{
    public class InstantiateTransform : MonoBehaviourBase
    {
        [Header("Instantiate Transform")]
        [Tooltip("Target transform that will be spawned")]
        [SerializeField] TransformReference target = default;
        [Tooltip("Target transform that will be the spawned object parent")]
        [SerializeField] TransformReference parent = default;
        [Tooltip("The object that has been spawned")]
        [SerializeField] TransformReference spawnedObject = default;

        public void Instantiate()
        {
            DebugMessage.Log(debug, this, "Instantiate " + target);

            // Calling with arguments resolves to UnityEngine.Object.Instantiate, not this method;
            // with a parent given, the clone keeps the original's local position, rotation and
            // scale relative to that parent.
            spawnedObject.value = Instantiate(target.value, parent.value);
        }
        public void InstantiateAndSetActive(bool active)
        {
            DebugMessage.Log(debug, this, "Instantiate and set active to " + active);

            Instantiate();

            // Runs after the clone exists, so if the original was active the clone's Awake and
            // OnEnable have already run before it is deactivated.
            spawnedObject.value.gameObject.SetActive(active);
        }
    }
}
