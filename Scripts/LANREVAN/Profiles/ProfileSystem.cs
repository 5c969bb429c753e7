/*
 * Switches a shared current profile and raises the callback registered for the new one. Both
 * UpdateProfile overloads end in the ProfileType version, which rejects null, skips a request for
 * the profile that is already current, then scans the callback list. The current profile changes
 * only when an entry matches.
 */
using LANREVAN.ModularSetup;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LANREVAN.Profiles
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Profiles/Systems/Profile System")]
    public class ProfileSystem : SystemBase
    {
        [Header("Profile System")]
        [SerializeField] protected ProfileTypeRefrence currentProfile;

        [Serializable]
        protected class ProfileCallbacks
        {
            public ProfileType profile;
            public UnityEvent onChange;
        }

        [HeaderInfo("When the UpdateProfile method is used the responce with the corresponding profile is raised")]
        [SerializeField] protected List<ProfileCallbacks> profiles = new();

        public void UpdateProfile(ProfileTypeVariable target)
        {
            UpdateProfile(target.value);
        }

        public void UpdateProfile(ProfileType targetProfile)
        {
            if(targetProfile == null)
            {
                DebugMessage.LogError(true, this, "Cant update the profile, target profile is null");
                return;
            }

            DebugMessage.Log(debug, this, $"Update profile to {targetProfile.name}");

            // The comparison is by reference, so asking for the current asset again raises no
            // second callback.
            if(targetProfile == currentProfile.value)
            {
                DebugMessage.LogWarning(debug, this, $"Trying to change profile to current profile, aborted");
                return;
            }

            foreach(var item in profiles)
            {
                // Only the first matching entry fires, so later duplicates for the same profile
                // are never reached.
                if(targetProfile == item.profile)
                {
                    // Callbacks run before the current value is set, so listeners still read the
                    // previous profile.
                    item.onChange.OnInvoke(this);
                    currentProfile.value = targetProfile;
                    DebugMessage.Log(debug, this, $"Changed profile to {targetProfile.name}");
                    return;
                }
            }

            DebugMessage.LogError(true, this, $"Update profile to {targetProfile} has failed. The profile wasn't found");
        }
    }
}
