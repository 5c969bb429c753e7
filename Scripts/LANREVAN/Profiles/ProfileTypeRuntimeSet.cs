/*
 * Creatable asset that closes the generic runtime set over profile types, profile variables and
 * itself.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Profiles
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Profiles/RuntimeSets/Profile")]
    public class ProfileTypeRuntimeSet : RuntimeSet<ProfileType, ProfileTypeVariable, ProfileTypeRuntimeSet> { }
}
