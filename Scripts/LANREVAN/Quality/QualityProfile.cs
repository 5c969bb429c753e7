/*
 * Holds one quality profile asset tied to a project quality level index. SetProfile applies that
 * level through QualitySettings and then raises onProfile with itself, logging an error instead of
 * stopping when setting the level throws.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Quality
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Quality/Profiles/QualityProfile")]
    public class QualityProfile : ScriptableObjectBase
    {
        [Header("Quality Profile")]
        [Tooltip("The index for the quality level in the project settings")]
        [SerializeField] protected IntReference projectQualityLevelIndex;
        
        //Get
        public IntReference ProjectQualityLevelIndex
        {
            get
            {
                DebugMessage.Log(debug, this, "Get projectQualityLevelIndex");
                return projectQualityLevelIndex;
            }
        }

        [Space]
        [SubHeader("Events")]
        [SerializeField] protected UnityEvent onProfile;
        
        internal void SetProfile()
        {
            DebugMessage.Log(debug, this, "Set profile to " + this);
            
            // Any exception from SetQualityLevel is caught and logged here, so onProfile below is
            // still invoked afterwards.
            try { QualitySettings.SetQualityLevel(projectQualityLevelIndex.value); }
            catch { DebugMessage.LogError(true, this, "Quality level for index " + projectQualityLevelIndex + " not found in project settings"); }
            
            onProfile.OnInvoke(this);
        }
    }
}
