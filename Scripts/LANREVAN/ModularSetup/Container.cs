/*
 * Component holding one value through a reference and copying it to or from variables: GetTarget
 * writes the content into the given variable, and SetTarget overwrites the content from it.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{   
    public class Container<T, VarT, RefT> : MonoBehaviourBase 
        where VarT : Variable<T, VarT> 
        where RefT : Reference<T, VarT>
    {
        [Header("Container")]
        [SerializeField] private RefT content;

        [SerializeField]
        public T Content
        {
            get
            {
                DebugMessage.Log(debug, this, "Get Content");
                return content.value;
            }
        }

        public void GetTarget(VarT target) 
        {
            DebugMessage.Log(debug, this, $"Get content in {target}");
            target.value = content.value;
        } 
        public void SetTarget(VarT target) 
        {
            DebugMessage.Log(debug, this, $"Set content to {target.value}");
            content.value = target.value;
        } 
    }
}
