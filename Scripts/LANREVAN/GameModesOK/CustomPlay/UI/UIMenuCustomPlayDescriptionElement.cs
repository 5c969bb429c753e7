/*
 * Description element for one custom play incident. Setup stores the incident, which the
 * description list matches on. It then writes the incident's name into the shared title reference
 * before raising the setup event, so setup listeners read this incident's title. OnShow and OnHide
 * only raise their events.
 */
using UnityEngine;

using LANREVAN.Incidents;
using LANREVAN.ModularSetup;

namespace LANREVAN.GameModesOK.CustomPlay.UI
{
    public class UIMenuCustomPlayDescriptionElement : MonoBehaviourBase
    {
        #region Refrences
        [Header("Description Element"), SerializeField, ReadOnly]
        public Incident incident;
        [SubHeaderAttribute("Refrences", order = 1)]
        [Space(order = 0), Tooltip("The incident title for the currently setup/selected element"),SerializeField]
        private StringReference currentIncidentTitle;

        [SubHeaderAttribute("Setup Events", order = 1)]
        [Space(order = 0)]
        public UnityEvent onSetup;

        [SubHeaderAttribute("Visibility Events", order = 1)]
        [Space(order = 0), SerializeField]
        private UnityEvent onShow;
        [SerializeField]
        private UnityEvent onHide;
        #endregion

        #region Setup
        public void Setup(IncidentVariable item)
        {
            DebugMessage.Log(debug, this, "Setup " + item.value + " description element");
            incident = item.value;

            currentIncidentTitle.value = item.value.IncidentName.value;
            onSetup.OnInvoke(this);
        }
        #endregion

        #region On Show/Hide
        public void OnShow()
        {
            DebugMessage.Log(debug, this, "OnShow");
            onShow.OnInvoke(this);
        }

        public void OnHide()
        {
            DebugMessage.Log(debug, this, "OnHide");
            onHide.OnInvoke(this);
        }
        #endregion
    }
}
