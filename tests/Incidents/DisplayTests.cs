/*
 * Checks two UI paths. In the first, GetIncidentUIData finds the UIData whose incidentType matches
 * a shared type variable. In the second, UIMenuInteractionFeedback builds a sentence from
 * interaction and object UI data and shows it as elements made from the feedbackElementPrefab
 * under the list. Private fields are filled through Get, Set and Shared, and the feedback's setup
 * event is wired to its element handler as an inspector would.
 */
using System.Linq;
using LANREVAN.Incidents;
using LANREVAN.Incidents.UI;
using LANREVAN.Interaction;
using LANREVAN.Interaction.UI;
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using LANREVAN.UI.Feedback;
using UnityEngine;
using Xunit;

namespace Tests.Incidents
{
    public class DisplayTests : IncidentScene
    {
        /// <summary>
        /// A 1-by-1 sprite is enough to give each icon a distinct instance for Assert.Same.
        /// </summary>
        static Sprite Icon() => Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);

        static void Texts(object data, params (string field, string text)[] texts)
        {
            foreach (var (field, text) in texts) Get<StringReference>(data, field).value = text;
        }

        [Fact]
        public void IncidentUIDataIsFoundByType()
        {
            var kitchen = Asset<IncidentType>("kitchen");
            var data = Asset<IncidentUIData>("kitchen data");
            Set(data, "incidentType", kitchen);
            var garden = Asset<IncidentUIData>("garden data");
            Set(garden, "incidentType", Asset<IncidentType>("garden"));
            // The goal UI data comes first, so the search meets an entry of the wrong type before
            // reaching the match, and that produces the first logged message.
            var all = SetOf<UIDataRuntimeSet, UIData, UIDataVariable>(Asset<GoalUIData>(), garden, data);
            var type = Asset<IncidentTypeVariable>();
            var get = Add<GetIncidentUIData>("get", g =>
            {
                // The set's items go in as the constant value, so the lookup reads a plain list
                // rather than the runtime set asset.
                Get<UIDataRuntimeSetReference>(g, "collection").constantValue = all.GetItems();
                // getType is linked to the same type variable, so later changes to type.value
                // reach get without rewiring.
                Shared<IncidentType, IncidentTypeVariable>(g, "getType", type);
            });
            var found = Shared<IncidentUIData, IncidentUIDataVariable>(get, "getUIData");
            type.value = kitchen;

            get.GetUIData();

            Assert.Same(data, found.value);
            Assert.True(Logged("Object of wrong type skipping UIData"));

            // A type that no entry carries leaves the shared result null and logs the type's name.
            type.value = Asset<IncidentType>("street");
            get.GetUIData();
            Assert.Null(found.value);
            Assert.True(Logged("UI Data not found for object with type [street"));
        }

        [Fact]
        public void InteractionFeedbackShowsPrefixNameSuffixOnceAndRetriggersIt()
        {
            var open = Asset<InteractionType>("open");
            var closed = Asset<InteractionState>("closed");
            var fridgeType = Asset<InteractionObjectType>("fridge");
            var data = Asset<InteractionUIData>();
            Get<InteractionTypeReference>(data, "interactionType").value = open;
            Get<InteractionStateReference>(data, "neutralInteractionState").value = closed;
            Texts(data, ("toNeutralStatePrefixText", "Close"), ("toOtherStatePrefixText", "Open"), ("cantInteractToOtherPrefixText", "Cannot open"), ("cantInteractToOtherSuffixText", "now"));
            var openIcon = Get<SpriteReference>(data, "toOtherStateImage").value = Icon();
            var fridge = Asset<InteractionObjectUIData>();
            Get<InteractionObjectTypeReference>(fridge, "interactionObjectType").value = fridgeType;
            Get<StringReference>(fridge, "interactionObjectName").value = "Fridge";
            var fridgeIcon = Get<SpriteReference>(fridge, "interactionObjectImage").value = Icon();

            var list = new GameObject("list");
            var template = new GameObject("template");
            template.transform.SetParent(list.transform);
            // The template stays inactive, and it is expected to remain as the last child, whose
            // text is empty.
            template.SetActive(false);
            var element = template.AddComponent<UIMenuFeedbackElement>();
            var feedback = Add<UIMenuInteractionFeedback>("feedback", f =>
            {
                Set(f, "interactionsUIDataRuntimeSet", SetOf<UIDataRuntimeSet, UIData, UIDataVariable>(data));
                Set(f, "interactionObjectsUIDataRuntimeSet", SetOf<InteractionObjectUIDataRuntimeSet, InteractionObjectUIData, InteractionObjectUIDataVariable>(fridge));
                Get<InteractionTypeReference>(f, "currentInteractionType").value = open;
                Get<InteractionObjectTypeReference>(f, "currentInteractionObjectType").value = fridgeType;
                Set(f, "feedbackElementPrefab", element);
            });
            // OnSetupFeedback only raises this event, so without the listener no element would be
            // made.
            Get<UnityEvent>(feedback, "onSetupFeedback").AddListener(feedback.OnSetupFeedbackElement);
            var text = Shared<string, StringVariable>(feedback, "feedbackText");
            var state = Get<InteractionStateReference>(feedback, "currentInteractionState");

            // No state is set, so the other-state prefix "Open" goes before the object name. The
            // second call with the same text adds no child and retriggers the element it already
            // made.
            feedback.OnSetupFeedback();
            var shown = list.transform.GetChild(0).GetComponent<UIMenuFeedbackElement>();
            var retriggered = Count(Get<UnityEvent>(shown, "onRetrigger"));
            feedback.OnSetupFeedback();

            Assert.Equal("Open Fridge", text.value);
            // Two children means the template plus one element, and a retrigger count of 1 is
            // expected from the repeated call.
            Assert.Equal(("Open Fridge", 2, 1), (Get<string>(shown, "localFeedbackText"), list.transform.childCount, retriggered()));
            Assert.True(shown.gameObject.activeSelf);
            Assert.Same(openIcon, Get<SpriteReference>(feedback, "currentInteractionImage").value);
            Assert.Same(fridgeIcon, Get<SpriteReference>(feedback, "currentInteractionObjectImage").value);

            // Closed is the neutral state, so the prefix becomes "Close". The can't flag then
            // switches to the can't prefix and adds the "now" suffix, even while the state is
            // closed.
            state.value = closed;
            feedback.OnSetupFeedback();
            var cant = Get<BoolReference>(feedback, "currentIsCantInteraction");
            cant.value = true;
            feedback.OnSetupFeedback();
            // New elements are expected at the front, so the order runs from newest to oldest,
            // with the template's empty text last.
            Assert.Equal(new[] { "Cannot open Fridge now", "Close Fridge", "Open Fridge", "" },
                new[] { 0, 1, 2, 3 }.Select(i => Get<string>(list.transform.GetChild(i).GetComponent<UIMenuFeedbackElement>(), "localFeedbackText")));

            var objectType = Get<InteractionObjectTypeReference>(feedback, "currentInteractionObjectType");
            // Without an object type, no element is added and a message is logged instead.
            objectType.value = null;
            feedback.OnSetupFeedback();
            Assert.Equal(4, list.transform.childCount);
            Assert.True(Logged("null Interaction Object Type"));
            objectType.value = fridgeType;
            // Clearing the state and the can't flag rebuilds "Open Fridge", which retriggers shown
            // rather than adding a child.
            state.value = null;
            cant.value = false;
            feedback.OnSetupFeedback();
            Assert.Equal(2, retriggered());
            // Once shown has been removed, the same text produces a new element, so the count of
            // children rises from 4 to 5.
            feedback.RemoveFeedbackElement(shown);
            feedback.OnSetupFeedback();
            Assert.Equal(5, list.transform.childCount);
        }
    }
}
