/*
 * Variable asset that holds a reference to a Collider component.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Collider", order = -100)]

	public class ColliderVariable : Variable<Collider, ColliderVariable>
    {

	}
}
