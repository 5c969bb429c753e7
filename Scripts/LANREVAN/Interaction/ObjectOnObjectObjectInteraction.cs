/*
 * Mount component that adds nothing to MountObjectInteraction, apart from being its own component
 * type.
 */
using UnityEngine;

namespace LANREVAN.Interaction
{
    public class ObjectOnObjectObjectInteraction : MountObjectInteraction
    {
    }
}
