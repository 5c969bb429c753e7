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
        InteractionUIData Texts<T>(string name, InteractionType type) where T : InteractionUIData
        {
            var data = Asset<T>(name);
            Const(data, "interactionType", type);
            Const(data, "otherInteractionState", Other);
            Const(data, "toOtherStateTitleText", name);
            Const(data, "toOtherStatePrefixText", "Open");
            Const(data, "toOtherStateImage", new Sprite { name = name + " icon" });
            Const(data, "cantInteractToOtherPrefixText", "Can't open");
            return data;
        }

        [Fact]
        public void LookupsByTypeWriteThePromptTextsAndIconsAndAMissWritesTheFallback()
        {
            var doorTexts = Texts<InteractionUIData>("Door texts", Kind);
            var fridgeTexts = (ObjectInteractionUIData)Texts<ObjectInteractionUIData>("Fridge door texts", Kind);
            Const(fridgeTexts, "objectType", ObjectKind);
            var set = Asset<UIDataRuntimeSet>();
            set.SetItems(new List<UIData> { Asset<UIData>(), doorTexts, fridgeTexts });

            var byType = Add<GetInteractionUIDataByType>("Prompt", g => { Set(g, "targetRuntimeSet", set); Const(g, "targetType", Kind); });
            var texts = Asset<InteractionUIDataVariable>();
            byType.GetInteractionUIData(texts);
            Assert.Same(doorTexts, texts.value);
            var prefix = Asset<StringVariable>();
            var state = Asset<InteractionStateVariable>();
            var icon = Asset<SpriteVariable>();
            texts.GetToOtherStatePrefixText(prefix);
            texts.GetOtherState(state);
            texts.GetToOtherStateImage(icon);
            Assert.Equal(("Open", Other, "Door texts icon"), (prefix.value, state.value, icon.value.name));
            texts.GetCantToOtherPrefixText(prefix);
            Assert.Equal("Can't open", prefix.value);

            var byObject = Add<GetObjectInteractionUIDataByType>("Object Prompt", g =>
            {
                Set(g, "targetRuntimeSet", set);
                Const(g, "targetObjectType", ObjectKind);
                Const(g, "targetInteractionType", Kind);
            });
            var objectTexts = Asset<ObjectInteractionUIDataVariable>();
            byObject.GetObjectInteractionUIData(objectTexts);
            objectTexts.GetToOtherStateTitleText(prefix);
            Assert.Equal("Fridge door texts", prefix.value);
            var sameData = Asset<ObjectInteractionUIDataCondition>();
            Set(sameData, "variableRefrence", objectTexts);
            Set(sameData, "value", fridgeTexts);
            Assert.True(sameData.IsMet());

            Const(byType, "targetType", Asset<InteractionType>());
            texts.value = null;
            byType.GetInteractionUIData(texts);
            texts.GetToNeutralStateTitleText(prefix);
            texts.GetToOtherStatePrefixText(prefix);
            texts.GetOtherState(state);
            Assert.Equal(("Can't get to other state prefix text", null), (prefix.value, state.value));
        }

        [Fact]
        public void ObjectNameAndImageComeFromTheEntryOfTheObjectsType()
        {
            var fridge = Asset<InteractionObjectUIData>("Fridge");
            Const(fridge, "interactionObjectType", ObjectKind);
            Const(fridge, "interactionObjectName", "Fridge");
            Const(fridge, "interactionObjectImage", new Sprite { name = "Fridge icon" });
            var set = Asset<InteractionObjectUIDataRuntimeSet>();
            set.SetItems(new List<InteractionObjectUIData> { Asset<InteractionObjectUIData>(), fridge });
            var found = Asset<InteractionObjectUIDataVariable>();
            var lookup = Add<GetInteractionObjectUIData>("Object Name", g =>
            {
                Set(g, "interactionObjectsUIDatas", set);
                Const(g, "targetInteractionObjectType", ObjectKind);
                Share(g, "targetInteractionObjectUIData", found);
            });

            lookup.GetUIData();
            var name = Asset<StringVariable>();
            var image = Asset<SpriteVariable>();
            found.GetInteractionObjectName(name);
            found.GetInteractionObjectImage(image);
            Assert.Equal(("Fridge", "Fridge icon"), (name.value, image.value.name));

            Const(lookup, "targetInteractionObjectType", Asset<InteractionObjectType>());
            lookup.GetUIData();
            found.GetInteractionObjectName(name);
            found.GetInteractionObjectImage(image);
            Assert.Equal(("", null), (name.value, image.value));
        }
    }
}
