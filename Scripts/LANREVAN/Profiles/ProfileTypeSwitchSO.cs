/*
 * Creatable asset form of the profile switch, offered from the Profiles/Switches menu, adding no
 * members.
 */
using LANREVAN.ModularSetup.Switch;
using UnityEngine;

namespace LANREVAN.Profiles
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Profiles/Switches/ProfileType")]
    public class ProfileTypeSwitchSO : SwitchSO<ProfileType, ProfileTypeVariable, ProfileTypeRefrence, ProfileTypeSwitch> { }
}
