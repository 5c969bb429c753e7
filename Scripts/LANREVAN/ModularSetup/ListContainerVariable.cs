/*
 * Variable for a ListContainer component that forwards targets to the held container's AddTarget.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
	public class ListContainerVariable<T, VarT, RunT, RunRefT> : ComponentVariable<T, VarT>
	where T : ListContainer<T, VarT, RunT, RunRefT>
    where VarT : Variable<T, VarT>
	where RunT : RuntimeSet<T, VarT, RunT>
	where RunRefT : RuntimeSetReference<T, VarT, RunT>
{
		public void AddTarget(VarT target)
		{
            // Calls the container directly, skipping the log in the other overload.
            value.AddTarget(target.value);
        }

		public void AddTarget(T target)
		{
            DebugMessage.Log(debug, this, "Add Target " + target);
            value.AddTarget(target);
        }
    }
}
