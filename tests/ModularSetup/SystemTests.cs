using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Conditions;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetup
{
    public class SystemTests : Scene
    {
        internal static Condition Slot(ConditionBase condition, ConditionType type = ConditionType.AND, bool opposite = false)
        {
            var slot = EngineHost.Create<Condition>();
            slot.conditionVariable = condition;
            slot.type = type;
            slot.useOpposite.value = opposite;
            return slot;
        }

        internal static BoolCondition IsTrue(BoolVariable variable)
        {
            var condition = Asset<BoolCondition>();
            Set(condition, "variableRefrence", variable);
            Set(condition, "value", true);
            return condition;
        }

        internal static ConditionEvent Event(params Condition[] slots)
        {
            var e = EngineHost.Create<ConditionEvent>();
            Get<List<Condition>>(e, "conditions").AddRange(slots);
            return e;
        }

        [Fact]
        public void SystemPollsItsConditionsOnRealTimeAndStops()
        {
            var flag = Asset<BoolVariable>();
            var system = Asset<SystemBase>();
            Get<FloatReference>(system, "conditionCheckDelay").value = 0.5f;
            var e = Event(Slot(IsTrue(flag)));
            e.raiseOnChangeOnly.value = true;
            system.conditions.Add(e);
            var met = Count(Get<UnityEvent>(e, "OnConditionsAreMet"));
            var started = Count(Get<UnityEvent>(system, "onStartSystem"));

            system.StartSystem();
            EngineHost.RunFor(1f);
            Assert.Equal(0, met());
            flag.SetValue(true);
            EngineHost.RunFor(1f);
            Assert.Equal(1, met());

            system.StopSystem();
            flag.SetValue(false);
            flag.SetValue(true);
            EngineHost.RunFor(1f);

            Assert.Equal(1, met());
            Assert.Equal(1, started());
            Assert.False(system.isSystemRunning);
        }
    }
}
