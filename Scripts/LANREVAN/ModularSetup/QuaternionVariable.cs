/*
 * Variable asset holding a Quaternion rotation value.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
	[CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Quaternion")]
    public class QuaternionVariable : Variable<Quaternion, QuaternionVariable>
    {
    }
}
