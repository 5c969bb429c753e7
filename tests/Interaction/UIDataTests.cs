/*
 * Tests the lookups that pick UI text entries from runtime sets by interaction type, object type
 * or interaction-object type and write the result into a variable. That variable then copies its
 * prompt texts, state and icons into further variables. Each test fills a set with an empty entry
 * plus real entries and checks a matching lookup. It then retargets the lookup to a fresh type
 * that no entry carries, to check what a miss writes.
 */
using System.Collections.Generic;
using LANREVAN.Interaction;
using LANREVAN.Interaction.UI;
using LANREVAN.ModularSetup;
using LANREVAN.UI;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class UIDataTests : Interactions
    {
        /// <summary>
        /// Builds a named entry of type T whose interaction type is Kind, whose other state is
        /// Other and whose title text is the name. It also carries an Open prefix, an icon named
        /// after the entry, and a can't-interact prefix.
        /// </summary>
        T Texts<T>(string name) where T : InteractionUIData
        {
            var data = Asset<T>(name);
            Const(data, "interactionType", Kind, "otherInteractionState", Other, "toOtherStateTitleText", name, "toOtherStatePrefixText", "Open",
                "toOtherStateImage", new Sprite { name = name + " icon" }, "cantInteractToOtherPrefixText", "Can't open");
            return data;
        }

        [Fact]
        public void LookupsByTypeWriteThePromptTextsAndIconsAndAMissWritesTheFallback()
        {
            var doorTexts = Texts<InteractionUIData>("Door texts");
            var fridgeTexts = Texts<ObjectInteractionUIData>("Fridge door texts");
            Const(fridgeTexts, "objectType", ObjectKind);
            var set = Asset<UIDataRuntimeSet>();
            // The first item is a bare UIData, which the lookup passes over. doorTexts and
            // fridgeTexts both carry Kind.
            set.SetItems(new List<UIData> { Asset<UIData>(), doorTexts, fridgeTexts });
            var byType = Add<GetInteractionUIDataByType>("Prompt", g => { Set(g, "targetRuntimeSet", set); Const(g, "targetType", Kind); });
            var texts = Asset<InteractionUIDataVariable>();
            var (text, state, icon) = (Asset<StringVariable>(), Asset<InteractionStateVariable>(), Asset<SpriteVariable>());

            // Both typed entries match Kind, and the earlier one, doorTexts, is the one written.
            byType.GetInteractionUIData(texts);
            texts.GetToOtherStatePrefixText(text);
            texts.GetOtherState(state);
            texts.GetToOtherStateImage(icon);
            Assert.Equal((doorTexts, "Open", Other, "Door texts icon"), (texts.value, text.value, state.value, icon.value.name));
            texts.GetCantToOtherPrefixText(text);
            Assert.Equal("Can't open", text.value);

            var byObject = Add<GetObjectInteractionUIDataByType>("Object Prompt", g =>
            {
                Set(g, "targetRuntimeSet", set);
                // Matching on both object type and interaction type selects only fridgeTexts.
                Const(g, "targetObjectType", ObjectKind, "targetInteractionType", Kind);
            });
            var objectTexts = Asset<ObjectInteractionUIDataVariable>();
            byObject.GetObjectInteractionUIData(objectTexts);
            objectTexts.GetToOtherStateTitleText(text);
            Assert.Equal("Fridge door texts", text.value);
            // The condition compares objectTexts with fridgeTexts and holds after the lookup.
            Assert.True(AssetWith<ObjectInteractionUIDataCondition>("variableRefrence", objectTexts, "value", fridgeTexts).IsMet());

            // A fresh InteractionType matches no entry. texts is cleared first, so the assertions
            // see what the miss path writes: a fallback message for the prefix text and null for
            // the state.
            Const(byType, "targetType", Asset<InteractionType>());
            texts.value = null;
            byType.GetInteractionUIData(texts);
            texts.GetToOtherStatePrefixText(text);
            texts.GetOtherState(state);
            Assert.Equal(("Can't get to other state prefix text", null), (text.value, state.value));
        }

        [Fact]
        public void ObjectNameAndImageComeFromTheEntryOfTheObjectsType()
        {
            var fridge = Asset<InteractionObjectUIData>("Fridge");
            Const(fridge, "interactionObjectType", ObjectKind, "interactionObjectName", "Fridge", "interactionObjectImage", new Sprite { name = "Fridge icon" });
            var set = Asset<InteractionObjectUIDataRuntimeSet>();
            // As in the first test, an empty entry precedes the matching one.
            set.SetItems(new List<InteractionObjectUIData> { Asset<InteractionObjectUIData>(), fridge });
            var found = Asset<InteractionObjectUIDataVariable>();
            var lookup = Add<GetInteractionObjectUIData>("Object Name", g =>
            {
                Set(g, "interactionObjectsUIDatas", set);
                Const(g, "targetInteractionObjectType", ObjectKind);
                Link(g, "targetInteractionObjectUIData", found);
            });
            var (name, image) = (Asset<StringVariable>(), Asset<SpriteVariable>());

            lookup.GetUIData();
            found.GetInteractionObjectName(name);
            found.GetInteractionObjectImage(image);
            Assert.Equal(("Fridge", "Fridge icon"), (name.value, image.value.name));

            // With no entry of this fresh type, the variable's getters write an empty name and a
            // null image.
            Const(lookup, "targetInteractionObjectType", Asset<InteractionObjectType>());
            lookup.GetUIData();
            found.GetInteractionObjectName(name);
            found.GetInteractionObjectImage(image);
            Assert.Equal(("", null), (name.value, image.value));
        }
    }
}
