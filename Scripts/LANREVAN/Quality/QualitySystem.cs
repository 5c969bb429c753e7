/*
 * Switches the game between an ordered list of quality profiles, highest quality first, either on
 * request or automatically from the measured frame rate. StartSystem picks the profile whose
 * project quality level matches the current QualitySettings level. SetQualityProfile and the
 * autoscaling coroutine then move between profiles through SetCurrentProfile, which updates the
 * shared current profile, index and highest/lowest flags and applies the profile. The coroutine
 * averages unscaled frame times over each check interval, and CheckScaling steps one index down or
 * up when that average falls below or rises above the thresholds. Enable, Disable and StopSystem
 * stop any active autoscaling.
 */
using System.Collections;
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Quality
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Quality/Systems/Quality System")]
    public class QualitySystem : SystemBase
    {
        [Header("Quality System")]
        [Space, SubHeader("Refrences SET")]
        [SerializeField] private QualityProfileReference currentProfile;
        /// <summary>
        /// Index into qualityProfiles of the applied profile; 0 is the highest quality and larger
        /// indices are lower quality.
        /// </summary>
        [SerializeField] private IntReference currentProfileIndex;
        [Tooltip("Is the highest quality being used")]
        [SerializeField] private BoolReference highestProfile;
        [Tooltip("Is the lowest quality being used")]
        [SerializeField] private BoolReference lowestProfile;

        [Space, SubHeader("Refrences GET")]
        [HeaderInfo("The quality profiles, in order, starting with the highest profile")]
        [SerializeField] private QualityProfileRuntimeSetReference qualityProfiles;

        [Space, SubHeader("Auto Scaling Refrences GET")]
        [Tooltip("The interval to check the average fps over, in seconds")]
        [SerializeField] private FloatReference checkInterval;
        [Tooltip("The frames per second minimum limit for downscaling")]
        [SerializeField] private IntReference downscaleFramesPerSecond;
        [Tooltip("The frames per second minimum limit for upscaling")]
        [SerializeField] private IntReference upscaleFramesPerSecond;

        [Space][Space, SubHeader("Auto Scaling Refrences SET")]
        [Tooltip("Is the system currently autoscaling")]
        [SerializeField] private BoolReference autoScaling;
        [Tooltip("The next interval in seconds since the beginnen of the game")]
        [SerializeField] [ReadOnly] private float nextCheckInterval;
        [Tooltip("Last interval checked frames per second")]
        [SerializeField] private FloatReference framesPerSecond;
        
        /// <summary>
        /// Handle of the running AutomaticScaling coroutine, kept so StopAutomaticScaling can stop
        /// it; null when none is tracked.
        /// </summary>
        Coroutine autoScalingRoutine;

        public void SetQualityProfile(QualityProfileVariable target) { SetQualityProfile(target.value); }

        public void SetQualityProfile(QualityProfile target)
        {
            DebugMessage.Log(debug, this, "Set Quality Profile " + target);
            
            // Starting the system first makes StartSystem sync the index from the project quality
            // level, so the index comparison below sees the real current profile.
            if(!isSystemRunning)
                StartSystem();

            // Linear search where the first matching entry wins; a target missing from the set
            // only logs a warning and changes nothing.
            for (int i = 0; i < qualityProfiles.value.Count; i++)
            {
                if (qualityProfiles.value[i] == target)
                {
                    // Reapplying is skipped when the profile is already current, so onProfile is
                    // not raised a second time.
                    if (currentProfileIndex.value != i)
                    {
                        DebugMessage.Log(debug, this, "Set current profile to " + target);
                        SetCurrentProfile(i);
                        return;
                    }

                    DebugMessage.Log(debug, this, "Already set profile to " + target);
                    return;
                }
            }

            DebugMessage.LogWarning(debug, this, "Quality profile for type: " + target + ", not found");
        }

        void SetCurrentProfile(int index)
        {
            DebugMessage.Log(debug, this, "Set Current Profile to index " + index);

            // The index must lie inside qualityProfiles; callers either find it by search or step
            // from the current index, guarded by the highest and lowest flags.
            currentProfile.value = qualityProfiles.value[index];
            currentProfileIndex.value = index;
            qualityProfiles.value[index].SetProfile();
            
            DebugMessage.Log(debug, this, "QualitySettings set to level :" + QualitySettings.GetQualityLevel());

            // Example: with three profiles, index 0 sets highest, index 2 sets lowest and index 1
            // clears both; with a single profile both flags are true.
            highestProfile.value = index == 0;
            lowestProfile.value = index == qualityProfiles.value.Count-1;
        }

        public void StartAutomaticQualityScaling()
        {
            if (!autoScaling.value)
            {
                DebugMessage.Log(debug, this, "Start Automatic Quality Scaling");

                if (!isSystemRunning)
                    StartSystem();
                
                // The coroutine runs on coroutineRunner rather than on this asset.
                autoScalingRoutine = coroutineRunner.StartCoroutine(AutomaticScaling());
                autoScaling.value = true;
            }
            else DebugMessage.LogWarning(debug, this, "Allready autoscaling");
        }

        public void StopAutomaticScaling()
        {
            if (autoScaling.value)
            {
                DebugMessage.Log(debug, this, "Stop automatic scaling");

                if (autoScalingRoutine != null)
                {
                    // StopCoroutine is called only in play mode; outside it the handle is simply
                    // dropped.
                    if(Application.isPlaying)
                        coroutineRunner.StopCoroutine(autoScalingRoutine);
                    autoScalingRoutine = null;
                }

                autoScaling.value = false;
            }
            else DebugMessage.LogWarning(debug, this, "Cant stop automatic scaling, because its not active");
        }

        IEnumerator AutomaticScaling()
        {
            //Set first interval to reach
            nextCheckInterval = Time.time + checkInterval.value;

            List<float> intervalDeltaTimes = new List<float>();
            
            // Once isSystemRunning turns false, the current window still finishes and is checked
            // before the loop exits.
            while(isSystemRunning)
            {
                ///Collect frame times until the interval is reached
                while (Time.time < nextCheckInterval)
                {
                    // Unscaled delta keeps the measured frame rate independent of Time.timeScale,
                    // while the window itself is timed with scaled Time.time.
                    intervalDeltaTimes.Add(Time.unscaledDeltaTime);
                    yield return null;
                }

                ///Get average FPS
                //Get time
                float totalDeltaTime = 0;
                // Example: collected frame times of 0.02 s and 0.03 s sum to 0.05 s, average 0.025
                // s, and give 40 FPS.
                foreach (float deltaTime in intervalDeltaTimes)
                    totalDeltaTime += deltaTime;
                //Average
                float averageDeltaTime = totalDeltaTime / intervalDeltaTimes.Count;
                //Convert to frames per second
                framesPerSecond.value = 1/averageDeltaTime;

                ///Scale to the quality type
                CheckScaling( framesPerSecond.value );
                
                ///Reset values
                intervalDeltaTimes.Clear();

                //Set the new interval
                nextCheckInterval = Time.time + checkInterval.value;
            }

            yield return null;
        }

        /// <summary>
        /// Higher index means lower quality, so downscaling adds one and upscaling subtracts one.
        /// Example: with downscale 30 and upscale 55, FPS 25 moves index 1 to 2, FPS 60 moves it to
        /// 0, and FPS 40 leaves it unchanged.
        /// </summary>
        void CheckScaling(float value)
        {
            DebugMessage.Log(debug, this, "Check scaling for FPS(" + value + ")");
                
            ///Scale down if allowed
            if ( value < downscaleFramesPerSecond.value )
            {
                DebugMessage.Log(debug, this, "FPS(" + value + ") is to low, scaling down quality");

                // The lowest flag keeps the step from running past the last entry of the list.
                if ( !lowestProfile.value )
                {
                    int quality = currentProfileIndex.value + 1;
                        
                    DebugMessage.Log(debug, this, "Scaling down quality to " + qualityProfiles.value[quality] + " profile");
                    SetCurrentProfile(quality);
                }
                else DebugMessage.LogWarning(debug, this, "Allready in lowest quality scale");
            }
            ///Scale up if allowed
            else if (value > upscaleFramesPerSecond.value)
            {
                DebugMessage.Log(debug, this, "FPS(" + value + ") is high enough, scaling up quality");

                // The highest flag keeps the step from going below index 0.
                if (!highestProfile.value)
                {
                    int quality = currentProfileIndex.value - 1;
                        
                    DebugMessage.Log(debug, this, "Scaling up quality to " + qualityProfiles.value[quality] + " profile");
                    SetCurrentProfile(quality);
                }
                else DebugMessage.Log(debug, this, "Allready in highest quality scale");
            }
            
            ///No scaling required 
            else DebugMessage.Log(debug, this, "FPS(" + value + ") is in between down & upscale values");
        }

        public override void Enable()
        {
            base.Enable();

            // Enabling clears an active autoscaling state, so StartAutomaticQualityScaling has to
            // be called again to resume it.
            if (autoScaling.value)
                StopAutomaticScaling();
        }

        public override void Disable()
        {
            base.Disable();

            if (autoScaling.value)
                StopAutomaticScaling();
        }

        public override void StartSystem()
        {
            base.StartSystem();
            
            // The current project level decides the starting profile; if no profile maps to it,
            // none is applied and autoscaling is marked off.
            int projectQuality = QualitySettings.GetQualityLevel();
            
            for (int i = 0; i < qualityProfiles.value.Count; i++)
            {
                if (qualityProfiles.value[i].ProjectQualityLevelIndex.value == projectQuality)
                {
                    SetCurrentProfile(i);
                    return;
                }
            }

            autoScaling.value = false;
            DebugMessage.LogError(true, this, "No quality level found for index " + projectQuality + ". System wont function");
        }

        public override void StopSystem()
        {
            base.StopSystem();
            
            // StopAutomaticScaling only logs a warning when autoscaling is inactive, so stopping
            // an idle system has no further effect.
            StopAutomaticScaling();
        }
    }
}
