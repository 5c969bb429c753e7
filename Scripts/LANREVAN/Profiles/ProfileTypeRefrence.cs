/*
 * Serializable reference that binds the generic Reference type to profile assets and variables.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Profiles
{
    [Serializable]
    public class ProfileTypeRefrence : Reference<ProfileType, ProfileTypeVariable>
    {
    }
}
