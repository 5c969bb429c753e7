/*
 * Component form of the profile switch, adding no members to the generic base.
 */
using LANREVAN.ModularSetup.Switch;

namespace LANREVAN.Profiles
{
    public class ProfileTypeSwitchComponent : SwitchComponent<ProfileType, ProfileTypeVariable, ProfileTypeRefrence, ProfileTypeSwitch>  { }
}
