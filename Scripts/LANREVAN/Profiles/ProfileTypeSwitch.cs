/*
 * Serializable switch specialised for profile assets, variables and profile references.
 */
using LANREVAN.ModularSetup.Switch;
using System;
using UnityEngine;

namespace LANREVAN.Profiles
{
    [Serializable]
    public class ProfileTypeSwitch : Switch<ProfileType, ProfileTypeVariable, ProfileTypeRefrence> { }
}
