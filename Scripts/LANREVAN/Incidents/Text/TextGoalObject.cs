/*
 * Holds an object's name and synonyms and writes them into shared variables on request.
 */
using System.Collections.Generic;
using LANREVAN.Incidents;
using LANREVAN.ModularSetup;
using UnityEngine;

namespace LANREVAN.Incidents.Text
{
    public class TextGoalObject : MonoBehaviourBase
    {
        [Header("TextObject")]
        [SerializeField] string objectName;
        [SerializeField] List<string> objectNameSynonims = new List<string>();

        public void GetObjectName(StringVariable target)
        {
            DebugMessage.Log(debug, this, "GetObjectName");
            target.SetValue(objectName);
        }
        public void GetObjectNameSynonims(StringRuntimeSet target)
        {
            DebugMessage.Log(debug, this, "GetObjectNameSynonims");
            // Passes a new list, so later changes to the runtime set can't alter this component's
            // synonyms.
            target.SetItems(new List<string>(objectNameSynonims));
        }
    }
}
