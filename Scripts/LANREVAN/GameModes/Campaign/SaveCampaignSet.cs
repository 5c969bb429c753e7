/*
 * Save-side campaign set that adds the source set's GUID and a list of per-mission JSON strings,
 * filled by CopyCampaignSet and the save utility.
 */
using System;
using System.Collections.Generic;

namespace LANREVAN.GameModes.Campaign
{
    [Serializable]
    public class SaveCampaignSet : CampaignSet
    {
        public string campaignSetGUID;

        internal void CopyCampaignSet(CampaignSet target)
        {
            GUID = target.GUID;

            campaignSetGUID = target.GUID;
            Missions = target.Missions;
        }

        /// <summary>
        /// Entry i holds mission i's JSON; the load utility relies on this order.
        /// </summary>
        public List<string> missionRefrenceDataStrings = new List<string>();
    }

    [Serializable]
    public class SaveCampaignSetItem : CampaignSetItem
    {
        public string missionRefrenceDataString;
    }
}
