/*
 * Variable asset holding a Color value, creatable from the asset menu.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/Color", order = -100)]
    public class ColorVariable : Variable<Color, ColorVariable>
    {
    }
}
