/*
 * A creatable asset that closes Variable over UIData and adds no members.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.UI
{
    [CreateAssetMenu(menuName = "ScriptableObjects/UIData/Variables/UIData")]
    public class UIDataVariable : Variable<UIData, UIDataVariable>
    {
    }
}
