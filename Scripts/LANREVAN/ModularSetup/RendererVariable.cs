/*
 * Declares a ScriptableObject variable asset type that stores a Renderer reference.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Renderer", order = -100)]
    public class RendererVariable : Variable<Renderer, RendererVariable>
    {
    }
}
