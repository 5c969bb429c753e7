/*
 * Exercises QualitySystem switching between quality profiles by hand and by measured frame rate,
 * against engine quality levels the test sets. Profile makes a QualityProfile tied to one engine
 * level index, and System makes a system over a list ordered from the highest profile down. State
 * reads the four fields the assertions compare: the current profile, its index in that list, and
 * the highest and lowest flags. Profile and System are internal so ProfileTests can reuse them
 * through its static using.
 */
using System;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using LANREVAN.Quality;
using UnityEngine;
using Xunit;

namespace Tests.SaveLoad
{
    public class QualityTests : Scene
    {
        internal static QualityProfile Profile(string name, int level)
        {
            var profile = Asset<QualityProfile>(name);
            // This is the engine quality level the profile selects, checked after each switch
            // through QualitySettings.GetQualityLevel.
            Get<IntReference>(profile, "projectQualityLevelIndex").value = level;
            return profile;
        }

        /// <summary>A quality system over profiles listed from the highest down, as its inspector asks.</summary>
        internal static QualitySystem System(params QualityProfile[] profiles)
        {
            var system = Asset<QualitySystem>();
            // Index 0 is the highest profile. With (high, medium, low), low sits at index 2 and is
            // the one that sets lowestProfile.
            Get<QualityProfileRuntimeSetReference>(system, "qualityProfiles").value = new List<QualityProfile>(profiles);
            return system;
        }

        static (QualityProfile, int, bool, bool) State(QualitySystem system) => (
            Get<QualityProfileReference>(system, "currentProfile").value, Get<IntReference>(system, "currentProfileIndex").value,
            Get<BoolReference>(system, "highestProfile").value, Get<BoolReference>(system, "lowestProfile").value);

        [Fact]
        public void SetQualityProfileMakesItCurrentAfterSyncingToTheEngineLevel()
        {
            // The engine starts at level 1, Medium, which the restart check at the end of this
            // test relies on.
            EngineHost.SetQualityLevels(1, "Low", "Medium", "High");
            var high = Profile("high", 2);
            var medium = Profile("medium", 1);
            var low = Profile("low", 0);
            var system = System(high, medium, low);
            var lowVariable = Asset<QualityProfileVariable>();
            lowVariable.value = low;
            var onLow = Count(Get<UnityEvent>(low, "onProfile"));
            var onHigh = Count(Get<UnityEvent>(high, "onProfile"));

            // Selecting low through a variable also starts the system, moves the engine to level 0
            // and raises low's onProfile once. State then shows index 2 with only lowestProfile
            // set.
            system.SetQualityProfile(lowVariable);
            Assert.True(system.isSystemRunning);
            Assert.Equal((low, 2, false, true), State(system));
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.Equal(1, onLow());

            // Re-selecting the current profile and selecting one absent from the list both leave
            // State unchanged and raise no second onProfile.
            system.SetQualityProfile(low);
            system.SetQualityProfile(Profile("unlisted", 1));
            Assert.Equal((low, 2, false, true), State(system));
            Assert.Equal(1, onLow());

            // High lands at index 0, sets highestProfile, clears lowestProfile and moves the
            // engine to level 2.
            system.SetQualityProfile(high);
            Assert.Equal((high, 0, true, false), State(system));
            Assert.Equal(2, QualitySettings.GetQualityLevel());
            Assert.Equal(1, onHigh());

            // Started afresh, the system takes the profile of the engine's level.
            EngineHost.SetQualityLevels(1, "Low", "Medium", "High");
            system.StartSystem();
            Assert.Equal((medium, 1, false, false), State(system));
        }

        [Fact]
        public void AutomaticScalingStepsOneProfilePerIntervalByMeasuredFrameRate()
        {
            EngineHost.SetQualityLevels(1, "Low", "Medium", "High");
            var high = Profile("high", 2);
            var medium = Profile("medium", 1);
            var low = Profile("low", 0);
            var system = System(high, medium, low);
            // One check per second. 20 fps is under downscaleFramesPerSecond 30, 40 fps lies
            // between the two limits, and 60 fps is over upscaleFramesPerSecond 55.
            Get<FloatReference>(system, "checkInterval").value = 1f;
            Get<IntReference>(system, "downscaleFramesPerSecond").value = 30;
            Get<IntReference>(system, "upscaleFramesPerSecond").value = 55;
            var onLow = Count(Get<UnityEvent>(low, "onProfile"));
            // At 20 frames per real second, a clock scaled by 0.5 would report 40 fps, so the 19
            // to 21 range below only holds for unscaled measuring.
            Time.timeScale = 0.5f; // frames are measured in unscaled time

            // Starting from engine level 1 makes medium current before any frame runs.
            system.StartAutomaticQualityScaling();
            Assert.True(Get<BoolReference>(system, "autoScaling").value);
            Assert.Equal(medium, State(system).Item1);

            // 2.1 seconds of 1/20 s frames covers two checks. The first drops medium to low and
            // the second finds low already lowest, so onLow fires once.
            EngineHost.RunFor(2.1f, 1f / 20);
            Assert.InRange(Get<FloatReference>(system, "framesPerSecond").value, 19f, 21f);
            Assert.Equal((low, 2, false, true), State(system));
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Assert.Equal(1, onLow());

            // 40 fps triggers neither limit, so two more checks leave low in place.
            EngineHost.RunFor(2.1f, 1f / 40);
            Assert.Equal(low, State(system).Item1);

            // Four checks at 60 fps need only two steps up, low to medium to high, after which
            // high stays as the highest.
            EngineHost.RunFor(4.1f, 1f / 60);
            Assert.Equal((high, 0, true, false), State(system));

            system.StopAutomaticScaling();
            Assert.False(Get<BoolReference>(system, "autoScaling").value);
            // Three seconds at 20 fps would step down if scaling were still on, so high staying
            // current shows it has stopped.
            EngineHost.RunFor(3f, 1f / 20);
            Assert.Equal(high, State(system).Item1);
        }
    }
}
