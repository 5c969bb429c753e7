/*
 * Creatable asset that holds one profile value, specialising the generic variable type.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Profiles
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Profiles/Variables/ProfileType")]
    public class ProfileTypeVariable : Variable<ProfileType, ProfileTypeVariable> { }
}
