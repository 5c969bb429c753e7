/*
 * Keeps the inherited target as a List<T> so that callers can add or remove single items. Adding
 * an item already in the list and removing one that is absent both leave the list unchanged and
 * log a warning.
 */
using System.Collections.Generic;

namespace LANREVAN.ModularSetup
{

    public class SetTargetsAsVariable<T> : SetTargetAsVariable<List<T>>
    {


        public void AddTarget(T value)
        {

            // The Contains check keeps AddTarget from creating duplicates, so adding the same item
            // twice leaves one entry.
            if (!target.Contains(value)) 
            {
                DebugMessage.Log(debug, this , "Add meshrenderer " + value);
                target.Add(value); 
            }
            else
            {
                DebugMessage.LogWarning(debug, this, "Trying to add meshrenderer " + value + ". But it is allready in the list");
            }
        }

        public void RemoveTarget(T value)
        {
            if (target.Contains(value))
            {
                DebugMessage.Log(debug, this , "Remove meshrender " + value + " from the meshrenderers list");
                // List.Remove drops only the first matching entry.
                target.Remove(value);
            }
            else
            {
                DebugMessage.LogWarning(debug, this , "Cant remove meshrenderer " + value + ". It is not in the list");
            }
        }

    }
}
