/*
 * Closes RuntimeSet over the UIData types and adds an editor menu entry for creating the asset.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/UI/UIData/RuntimeSets/UIData")]
    public class UIDataRuntimeSet : RuntimeSet<UIData, UIDataVariable, UIDataRuntimeSet>
    {
    }
}
