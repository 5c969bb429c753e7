/*
 * Variable asset holding a reference to a LensFlare component.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/LensFlare", order = -100)]

    public class LensFlareVariable : Variable<LensFlare, LensFlareVariable>
    {
    }
}
