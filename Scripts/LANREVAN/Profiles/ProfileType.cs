/*
 * Empty asset type whose instances serve as distinct profile identities.
 */
using UnityEngine;

namespace LANREVAN.Profiles
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Profiles/Types/Profile")]
    public class ProfileType : ModularSetup.ScriptableObjectBase
    {
    }
}
