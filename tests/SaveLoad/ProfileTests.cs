/*
 * Exercises quality-profile and profile-type conditions, the profile system and the profile
 * switches. Each test builds its assets in code and wires their non-public fields by reflection
 * through the Scene helpers Get and Set. NewElement, Polled and Counts are shared setup.
 * NewElement adds an entry to a serialized list whose element type is known only at run time.
 * Polled wraps one condition in a change-only ConditionEvent registered on a SystemBase. Counts
 * hands back live counters for that event's met and not-met UnityEvents. Each test then drives the
 * code under test and asserts on counters, fields and log messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using LANREVAN.Profiles;
using LANREVAN.Quality;
using UnityEngine;
using Xunit;
using static Tests.SaveLoad.QualityTests;

namespace Tests.SaveLoad
{
    public class ProfileTests : Scene
    {
        /// <summary>A new element of a serialized list whose element type the test cannot name, as the inspector adds one.</summary>
        static object NewElement(IList list)
        {
            // Takes the list's first generic argument (T for a List<T> field) and closes
            // EngineHost.Create over it by reflection, because the test cannot write that type at
            // compile time. For a list type without generic arguments, GetGenericArguments()[0]
            // throws.
            var element = typeof(EngineHost).GetMethod(nameof(EngineHost.Create)).MakeGenericMethod(list.GetType().GetGenericArguments()[0]).Invoke(null, null);
            list.Add(element);
            return element;
        }

        /// <summary>
        /// Nests the condition inside a Condition slot, puts the slot in a ConditionEvent and
        /// appends that event to the system's conditions, so the system's own polling evaluates it.
        /// The returned event is what Counts listens to.
        /// </summary>
        static ConditionEvent Polled(SystemBase system, ConditionBase condition)
        {
            var slot = EngineHost.Create<Condition>();
            slot.conditionVariable = condition;
            var e = EngineHost.Create<ConditionEvent>();
            // With raise-on-change-only set, repeated polls with the same result raise nothing.
            // That is why the counters in the first test read 0 or 1 after about five checks in
            // each 0.5 second run.
            e.raiseOnChangeOnly.value = true;
            Get<List<Condition>>(e, "conditions").Add(slot);
            system.conditions.Add(e);
            return e;
        }

        /// <summary>
        /// Returns getters rather than numbers, so the counts are read after the system has run.
        /// Each call adds fresh listeners, so calling it twice on one event gives two separate
        /// counters.
        /// </summary>
        static (Func<int> met, Func<int> notMet) Counts(ConditionEvent e) =>
            (Count(Get<UnityEvent>(e, "OnConditionsAreMet")), Count(Get<UnityEvent>(e, "OnConditionsAreNotMet")));

        [Fact]
        public void QualityAndProfileConditionsAnswerInConditionEvents()
        {
            var high = Profile("high", 1);
            var low = Profile("low", 0);
            var quality = Asset<QualityProfileVariable>();
            var novice = Asset<ProfileType>();
            var expert = Asset<ProfileType>();
            var profile = Asset<ProfileTypeVariable>();
            var isLow = Asset<QualityProfileCondition>();
            var notLow = Asset<QualityProfileCondition>();
            var isExpert = Asset<ProfileTypeCondition>();
            // isLow and notLow read the same quality variable against the same value, low. Only
            // notLow gets a checkType below. isLow keeps its default, which the assertions expect
            // to behave as equality, so exactly one of the two is met at a time.
            foreach (ConditionBase c in new ConditionBase[] { isLow, notLow })
            {
                Set(c, "variableRefrence", quality);
                Set(c, "value", low);
            }
            // The test cannot name the checkType enum, so it reads the type from the non-public
            // field and parses the member Unequals by name. Enum.Parse throws if no such member
            // exists.
            var checkType = typeof(QualityProfileCondition).GetField("checkType", BindingFlags.Instance | BindingFlags.NonPublic).FieldType;
            Set(notLow, "checkType", Enum.Parse(checkType, "Unequals"));
            Set(isExpert, "variableRefrence", profile);
            Set(isExpert, "value", expert);
            var system = Asset<SystemBase>();
            // A 0.1 second delay between checks gives several polls within each 0.5 second run
            // below.
            Get<FloatReference>(system, "conditionCheckDelay").value = 0.1f;
            var (lowMet, lowNotMet) = Counts(Polled(system, isLow));
            var (notLowMet, notLowNotMet) = Counts(Polled(system, notLow));
            var (expertMet, _) = Counts(Polled(system, isExpert));
            quality.value = high;
            profile.value = novice;

            // First run: quality is high and the profile is novice, so only notLow is met. The
            // expected tuple (0, 1, 0) is lowMet, notLowMet, expertMet.
            system.StartSystem();
            EngineHost.RunFor(0.5f);
            Assert.Equal((0, 1, 0), (lowMet(), notLowMet(), expertMet()));

            // Both variables change without a restart. isLow and isExpert become met (1 each) and
            // notLow turns not-met (1). lowNotMet is still 0, so the first evaluation of isLow as
            // unmet raised nothing.
            quality.value = low;
            profile.value = expert;
            EngineHost.RunFor(0.5f);
            Assert.Equal((1, 1, 1, 0), (lowMet(), notLowNotMet(), expertMet(), lowNotMet()));
        }

        [Fact]
        public void UpdateProfileRaisesThatProfilesOnChangeAndRefusesTheRest()
        {
            var novice = Asset<ProfileType>("Novice");
            var expert = Asset<ProfileType>("Expert");
            var system = Asset<ProfileSystem>();
            // Debug is on for this system, and the "Changed profile to Expert" log line is
            // asserted below.
            system.debug = true;
            var changed = new List<string>();
            foreach (var p in new[] { novice, expert })
            {
                // Each entry pairs one profile with its own onChange event. The listener records
                // the profile's name, so the test sees which entry fired and in what order.
                var entry = NewElement(Get<IList>(system, "profiles"));
                Set(entry, "profile", p);
                Get<UnityEvent>(entry, "onChange").AddListener(() => changed.Add(p.name));
            }
            var current = Get<ProfileTypeRefrence>(system, "currentProfile");
            var expertVariable = Asset<ProfileTypeVariable>();
            expertVariable.value = expert;

            // Passing a variable is expected to act as passing its value: currentProfile becomes
            // expert and the change is logged.
            system.UpdateProfile(expertVariable);
            Assert.Same(expert, current.value);
            Assert.True(Logged("Changed profile to Expert"));

            // Three calls are refused. Asking for the current profile again gives a warning, while
            // null and a profile missing from the list give errors. None of them moves
            // currentProfile or raises any onChange, so changed holds only Expert.
            system.UpdateProfile(expert);
            system.UpdateProfile((ProfileType)null);
            system.UpdateProfile(Asset<ProfileType>("Unlisted"));
            Assert.Same(expert, current.value);
            Assert.Equal(new[] { "Expert" }, changed);
            Assert.Contains(EngineHost.Warnings, w => w.Contains("Trying to change profile to current profile, aborted"));
            Assert.Contains(EngineHost.Errors, e => e.Contains("target profile is null"));
            Assert.Contains(EngineHost.Errors, e => e.Contains("Update profile to Unlisted (LANREVAN.Profiles.ProfileType) has failed"));

            // A listed profile different from the current one is still accepted after the
            // refusals, which appends Novice.
            system.UpdateProfile(novice);
            Assert.Equal(new[] { "Expert", "Novice" }, changed);
            Assert.Same(novice, current.value);
        }

        [Fact]
        public void ProfileSwitchesFireTheOptionOfTheGivenProfile()
        {
            var novice = Asset<ProfileType>("Novice");
            var expert = Asset<ProfileType>("Expert");
            var input = Asset<ProfileTypeVariable>();
            var fired = new List<string>();
            var component = Add<ProfileTypeSwitchComponent>("switch");
            var asset = Asset<ProfileTypeSwitchSO>();
            // The component and the asset each hold a switch with a switchOptions list, filled the
            // same way. The tag prefix in each record tells the two owners apart in the shared
            // list.
            foreach (var (owner, tag) in new (object, string)[] { (component, "component "), (asset, "asset ") })
                foreach (var p in new[] { novice, expert })
                {
                    var option = NewElement(Get<IList>(Get<object>(owner, "switch"), "switchOptions"));
                    Get<ProfileTypeRefrence>(option, "option").value = p;
                    Get<UnityEvent>(option, "onOption").AddListener(() => fired.Add(tag + p.name));
                }

            input.value = expert;
            // Expert, given through the variable, fires once on each owner. Novice is sent to the
            // component only. Other matches no option, so the asset fires nothing and the list
            // ends with three records.
            component.RunSwitch(input);
            asset.RunSwitch(input);
            component.RunSwitch(novice);
            asset.RunSwitch(Asset<ProfileType>("Other"));

            Assert.Equal(new[] { "component Expert", "asset Expert", "component Novice" }, fired);
        }
    }
}
