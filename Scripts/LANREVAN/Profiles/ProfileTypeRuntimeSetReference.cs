/*
 * Serializable field type that points at a profile runtime set by closing the generic reference.
 */
using LANREVAN.ModularSetup;
using System;

namespace LANREVAN.Profiles
{
    [Serializable]
    public class ProfileTypeRuntimeSetReference : RuntimeSetReference<ProfileType, ProfileTypeVariable, ProfileTypeRuntimeSet> { }
}
