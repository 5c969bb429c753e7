/*
 * Variable asset holding a TransformsContainer component; Add appends a transform to it, so the
 * variable must already reference a live container.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = ("ScriptableObjects/ModularSetup/Variable/Container/TransformsContainer"), order = -100)]
    public class TransformsContainerVariable : Variable<TransformsContainer, TransformsContainerVariable>
    {
        public void Add(TransformVariable target)
        {
            DebugMessage.Log(debug, this, $"Add {target}");
            value.AddTarget(target.value);
        }
    }
}
