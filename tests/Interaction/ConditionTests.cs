/*
 * Checks the interaction condition assets against doors built by the Interactions base. Each
 * condition reads a reference and a constant or fixed value, and IsMet is compared before and
 * after the door's state, interactability, type list or interaction changes. Runtime-set
 * conditions are checked for any/all/none and counted results over five doors. A type switch
 * asset, a list-to-runtime-set component and a for-each asset are checked for passing on the
 * values they were given. Serialized fields are written by name through AssetWith, Const, Set and
 * SetEnum.
 */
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
        [Fact]
        public void StateTypeAndInteractableConditionsReadTheTargetObject()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var door = Door("Door", Vector3.zero, open);
            var doorObject = Owner(door);
            // neutral compares the door's current state with its neutral state. This holds until
            // SetToOtherState.
            var neutral = AssetWith<ObjectInteractionInNeutralStateCondition>("refrence", door);
            // ofState's refrence is the Other state and targetObjectInteraction is the door, so it
            // fails while the door is neutral.
            var ofState = AssetWith<ObjectInteractionOfStateCondition>("refrence", Other);
            Const(ofState, "targetObjectInteraction", door);
            // Every Interaction<T> is given Kind as its type, so ofType is met for the door.
            var ofType = AssetWith<ObjectInteractionOfTypeCondition>("refrence", Kind);
            Const(ofType, "targetObjectInteraction", door);
            var interactable = AssetWith<InteractionObjectIsInteractableCondition>("refrence", doorObject);
            // checkTypes starts with a fresh InteractionObjectType rather than ObjectKind, so
            // objectOfType fails until ObjectKind is added below.
            var types = new List<InteractionObjectTypeReference> { new InteractionObjectTypeReference { constantValue = Asset<InteractionObjectType>() } };
            var objectOfType = AssetWith<InteractionObjectOfTypeCondition>("refrence", doorObject, "checkTypes", types);
            var contains = AssetWith<InteractionObjectContainsObjectInteractionOfTypeCondition>("refrence", doorObject);
            // "Another" is a separate asset from open, the door's interaction, so contains fails
            // until the constant is switched to open.
            Const(contains, "interactionType", Interaction<StandardInteraction>("Another"));
            var objectIs = AssetWith<InteractionObjectCondition>("refrence", doorObject, "value", doorObject);
            var interactionIs = AssetWith<ObjectInteractionCondition>("refrence", door, "value", door);

            Assert.True(neutral.IsMet() && ofType.IsMet() && interactable.IsMet() && objectIs.IsMet() && interactionIs.IsMet());
            Assert.False(ofState.IsMet() || objectOfType.IsMet() || contains.IsMet());

            door.SetToOtherState();
            doorObject.IsInteractable = false;
            types.Add(new InteractionObjectTypeReference { constantValue = ObjectKind });
            Const(contains, "interactionType", open);
            SetEnum(objectIs, "checkType", (int)CheckType.Unequal);
            SetEnum(interactionIs, "checkType", (int)CheckType.Unequal);
            // neutral is read through its _isMet field, not IsMet. The assertion expects that
            // field to be false after the state change.
            Assert.False(neutral._isMet || interactable.IsMet() || objectIs.IsMet() || interactionIs.IsMet());
            Assert.True(ofState.IsMet() && objectOfType.IsMet() && contains.IsMet());
            // checkType 1 reverses the comparison, so ofState and ofType, both met just before,
            // now fail.
            SetEnum(ofState, "checkType", 1);
            SetEnum(ofType, "checkType", 1);
            Assert.False(ofState.IsMet() || ofType.IsMet());
        }

        [Fact]
        public void RuntimeSetConditionsCountTheStatesOfTheirItems()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var doors = new List<ObjectInteraction>();
            // The doors sit 5 units apart along the diagonal, one per step.
            for (int i = 0; i < 5; i++) doors.Add(Door("Door " + i, Vector3.one * 5 * i, open));
            var set = Asset<ObjectInteractionRuntimeSet>();
            set.SetItems(doors);
            var anyAllNone = AssetWith<RuntimeSetObjectInteractionOfInteractionStateRuntimeSetCondition>("variableRefrence", set);
            var count = AssetWith<ObjectInteractionRuntimeSetOfStateCondition>("variableRefrence", set);
            Const(anyAllNone, "checkState", Other);
            Const(count, "checkState", Other);
            // The enum field is shared on one asset, so each call sets checkType first. Tuple
            // elements run left to right, each with its own type.
            Func<int, bool> any = t => { SetEnum(anyAllNone, "checkType", t); return anyAllNone.IsMet(); };
            Func<int, int, bool> counted = (t, amount) => { SetEnum(count, "checkType", t); Const(count, "checkAmount", amount); return count.IsMet(); };

            // With no door in Other, only type 2 passes. After two of five switch, only type 0
            // does. On the empty set, type 1 passes.
            Assert.Equal((false, false, true), (any(0), any(1), any(2)));
            doors[0].SetToOtherState();
            doors[1].SetToOtherState();
            Assert.Equal((true, false, false), (any(0), any(1), any(2)));
            // With two of five doors open, count type 0 passes at 2 and fails at 3, type 1 fails
            // at 50, and type 2 passes at 50. A third open door makes type 1 pass at 50.
            Assert.Equal((true, false, false, true), (counted(0, 2), counted(0, 3), counted(1, 50), counted(2, 50)));
            doors[2].SetToOtherState();
            Assert.True(counted(1, 50));
            set.Clear();
            // After Clear, count type 0 with amount 0 fails on the empty set.
            Assert.Equal((true, false), (any(1), counted(0, 0)));

            var objects = Asset<InteractionObjectRuntimeSet>();
            var inSet = AssetWith<RuntimeSetContainsInteractionObjectCondition>("variableRefrence", objects);
            Const(inSet, "checkInteractionObject", Owner(doors[3]));
            Assert.False(inSet.IsMet());
            objects.Add(Owner(doors[3]));
            Assert.True(inSet.IsMet());
        }

        [Fact]
        public void SwitchForEachAndListHelpersHandOnTheirValues()
        {
            var open = Interaction<StandardInteraction>("Open Door");
            var doors = new List<ObjectInteraction> { Door("A", Vector3.zero, open), Door("B", Vector3.one * 5, open) };

            var switchSO = Asset<InteractionTypeSwitchSO>();
            // The options list is reached in two reflection steps: the asset's switch field, then
            // that object's switchOptions.
            var options = (IList)EngineHost.GetField(EngineHost.GetField(switchSO, "switch"), "switchOptions");
            var ran = new List<string>();
            foreach (var type in new[] { Asset<InteractionType>("Push"), Kind })
            {
                // The option's element type is taken from the list's generic argument, and
                // EngineHost.Create is invoked for it through reflection.
                var option = typeof(EngineHost).GetMethod(nameof(EngineHost.Create)).MakeGenericMethod(options.GetType().GetGenericArguments()[0]).Invoke(null, null);
                Const(option, "option", type);
                Get<UnityEvent>(option, "onOption").AddListener(() => ran.Add(type.name));
                options.Add(option);
            }
            var typeOfAimed = Asset<InteractionTypeVariable>();
            Aimed.value = open;
            // Aimed holds open, whose type is Kind ("Door Type"). GetType writes that into
            // typeOfAimed, so only the matching option runs and "Push" does not.
            Aimed.GetType(typeOfAimed);
            switchSO.RunSwitch(typeOfAimed);
            Assert.Equal(new[] { "Door Type" }, ran);

            var set = Asset<ObjectInteractionRuntimeSet>();
            // The component's items list is copied into set in the same order, as the equality
            // check shows.
            Add<AddObjectInteractionListToRuntimeSet>("Doors", a => Set(a, "items", doors)).AddToRuntimeSet(set);
            Assert.Equal(doors, set.GetItems());
            var forEach = Asset<ForEachObjectInteractionSO>();
            var each = EngineHost.GetField(forEach, "forEach");
            // Link connects currentItem to a fresh variable and returns it. The listener reads
            // current.value at each onItem, so visited records what the variable held at every
            // step.
            var current = Link(each, "currentItem", Asset<ObjectInteractionVariable>());
            var visited = new List<ObjectInteraction>();
            Get<UnityEvent>(each, "onItem").AddListener(() => visited.Add(current.value));
            forEach.OnForEach(set);
            Assert.Equal(doors, visited);
        }
    }
}
