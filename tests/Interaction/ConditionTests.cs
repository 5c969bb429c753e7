using System;
using System.Collections;
using System.Collections.Generic;
using LANREVAN.Interaction;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using Xunit;

namespace Tests.Interaction
{
    public class ConditionTests : Interactions
    {
        static C Condition<C>(object reference, object value = null, string referenceField = "refrence") where C : ConditionBase
        {
            var condition = Asset<C>();
            Set(condition, referenceField, reference);
            if (value != null) Set(condition, "value", value);
            return condition;
        }

        [Fact]
        public void StateTypeAndInteractableConditionsReadTheTargetObject()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var door = Thing<RayCastObjectInteraction>("Door", Vector3.zero, open);
            var doorObject = door.GetComponent<InteractionObject>();
            var neutral = Condition<ObjectInteractionInNeutralStateCondition>(door);
            var ofState = Condition<ObjectInteractionOfStateCondition>(Other);
            Const(ofState, "targetObjectInteraction", door);
            var ofType = Condition<ObjectInteractionOfTypeCondition>(Kind);
            Const(ofType, "targetObjectInteraction", door);
            var interactable = Condition<InteractionObjectIsInteractableCondition>(doorObject);
            var objectOfType = Condition<InteractionObjectOfTypeCondition>(doorObject);
            var types = new List<InteractionObjectTypeReference> { new InteractionObjectTypeReference { constantValue = Asset<InteractionObjectType>() } };
            Set(objectOfType, "checkTypes", types);
            var contains = Condition<InteractionObjectContainsObjectInteractionOfTypeCondition>(doorObject);
            Const(contains, "interactionType", Interaction<StandardInteraction>("Another"));

            Assert.True(neutral.IsMet() && ofType.IsMet() && interactable.IsMet());
            Assert.False(ofState.IsMet() || objectOfType.IsMet() || contains.IsMet());

            door.SetToOtherState();
            doorObject.IsInteractable = false;
            types.Add(new InteractionObjectTypeReference { constantValue = ObjectKind });
            Const(contains, "interactionType", open);
            Assert.False(neutral.IsMet() || interactable.IsMet());
            Assert.True(ofState.IsMet() && objectOfType.IsMet() && contains.IsMet() && neutral._isMet == false);
            SetEnum(ofState, "checkType", 1);
            SetEnum(ofType, "checkType", 1);
            Assert.False(ofState.IsMet() || ofType.IsMet());
        }

        [Fact]
        public void RuntimeSetConditionsCountTheStatesOfTheirItems()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var doors = new List<ObjectInteraction>();
            for (int i = 0; i < 5; i++) doors.Add(Thing<RayCastObjectInteraction>("Door " + i, Vector3.one * 5 * i, open));
            var set = Asset<ObjectInteractionRuntimeSet>();
            set.SetItems(doors);
            var anyAllNone = Condition<RuntimeSetObjectInteractionOfInteractionStateRuntimeSetCondition>(set, null, "variableRefrence");
            Const(anyAllNone, "checkState", Other);
            var count = Condition<ObjectInteractionRuntimeSetOfStateCondition>(set, null, "variableRefrence");
            Const(count, "checkState", Other);
            Func<int, bool> any = t => { SetEnum(anyAllNone, "checkType", t); return anyAllNone.IsMet(); };
            Func<int, int, bool> counted = (t, amount) => { SetEnum(count, "checkType", t); Const(count, "checkAmount", amount); return count.IsMet(); };

            Assert.Equal((false, false, true), (any(0), any(1), any(2)));
            doors[0].SetToOtherState();
            doors[1].SetToOtherState();
            Assert.Equal((true, false, false), (any(0), any(1), any(2)));
            Assert.Equal((true, false), (counted(0, 2), counted(0, 3)));
            Assert.Equal((false, true), (counted(1, 50), counted(2, 50)));
            doors[2].SetToOtherState();
            Assert.True(counted(1, 50));
            set.Clear();
            Assert.Equal((true, false), (any(1), counted(0, 0)));

            var objects = Asset<InteractionObjectRuntimeSet>();
            var inSet = Condition<RuntimeSetContainsInteractionObjectCondition>(objects, null, "variableRefrence");
            Const(inSet, "checkInteractionObject", doors[3].GetComponent<InteractionObject>());
            Assert.False(inSet.IsMet());
            objects.Add(doors[3].GetComponent<InteractionObject>());
            Assert.True(inSet.IsMet());
        }

        [Fact]
        public void EqualityConditionsCompareTheAssetsTheyAreGiven()
        {
            var door = Thing<RayCastObjectInteraction>("Door", Vector3.zero, null);
            var doorObject = door.GetComponent<InteractionObject>();
            Assert.True(Condition<InteractionStateCondition>(Other, Other).IsMet());
            Assert.False(Condition<InteractionStateCondition>(Other, Neutral).IsMet());
            Assert.True(Condition<InteractionTypeCondition>(Kind, Kind).IsMet());
            Assert.False(Condition<InteractionObjectTypeCondition>(ObjectKind, Asset<InteractionObjectType>()).IsMet());
            Assert.True(Condition<ObjectInteractionIsCondition>(door, door).IsMet());
            var objectIs = Condition<InteractionObjectCondition>(doorObject, doorObject);
            var interactionIs = Condition<ObjectInteractionCondition>(door, door);
            Assert.True(objectIs.IsMet() && interactionIs.IsMet());
            SetEnum(objectIs, "checkType", (int)CheckType.Unequal);
            SetEnum(interactionIs, "checkType", (int)CheckType.Unequal);
            Assert.False(objectIs.IsMet() || interactionIs.IsMet());
        }

        [Fact]
        public void SwitchForEachAndVariableHelpersHandOnTheirValues()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var doors = new List<ObjectInteraction>
            {
                Thing<RayCastObjectInteraction>("Door A", Vector3.zero, open),
                Thing<RayCastObjectInteraction>("Door B", Vector3.one * 5, open)
            };

            var switchSO = Asset<InteractionTypeSwitchSO>();
            var options = (IList)EngineHost.GetField(EngineHost.GetField(switchSO, "switch"), "switchOptions");
            var ran = new List<string>();
            foreach (var type in new[] { Asset<InteractionType>("Push"), Kind })
            {
                var option = typeof(EngineHost).GetMethod(nameof(EngineHost.Create)).MakeGenericMethod(options.GetType().GetGenericArguments()[0]).Invoke(null, null);
                Const(option, "option", type);
                Get<UnityEvent>(option, "onOption").AddListener(() => ran.Add(type.name));
                options.Add(option);
            }
            var typeOfAimed = Asset<InteractionTypeVariable>();
            Aimed.value = open;
            Aimed.GetType(typeOfAimed);
            switchSO.RunSwitch(typeOfAimed);
            Assert.Equal(new[] { "Door Type" }, ran);

            var set = Asset<ObjectInteractionRuntimeSet>();
            Add<AddObjectInteractionListToRuntimeSet>("Doors", a => Set(a, "items", doors)).AddToRuntimeSet(set);
            Assert.Equal(doors, set.GetItems());
            var forEach = Asset<ForEachObjectInteractionSO>();
            var each = EngineHost.GetField(forEach, "forEach");
            var current = Share(each, "currentItem", Asset<ObjectInteractionVariable>());
            var visited = new List<ObjectInteraction>();
            Get<UnityEvent>(each, "onItem").AddListener(() => visited.Add(current.value));
            forEach.OnForEach(set);
            Assert.Equal(doors, visited);

            Target.value = doors[1].GetComponent<InteractionObject>();
            var objectType = Asset<InteractionObjectTypeVariable>();
            var interactions = Asset<ObjectInteractionRuntimeSet>();
            Target.GetObjectType(objectType);
            Target.GetObjectInteractions(interactions);
            Assert.Equal(ObjectKind, objectType.value);
            Assert.Equal(new[] { doors[1] }, interactions.GetItems());
            TargetInteraction.value = doors[1];
            var interaction = Asset<InteractionVariable>();
            var owner = Asset<InteractionObjectVariable>();
            var rayTarget = Asset<RayCastObjectInteractionVariable>();
            TargetInteraction.GetInteraction(interaction);
            TargetInteraction.GetInteractionObject(owner);
            rayTarget.SetValue(TargetInteraction);
            Assert.Equal((open, Target.value, doors[1]), (interaction.value, owner.value, (ObjectInteraction)rayTarget.value));
        }
    }
}
