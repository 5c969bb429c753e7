/*
 * Asset wrapping Unity's Cursor settings so events can lock, show or query the cursor; the
 * BoolVariable overloads forward the variable's current value.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    [CreateAssetMenu(menuName = "ScriptableObjects/Application/Cursor/CursorControl")]
    public class CursorControl : ScriptableObjectBase
    {
        public void LockCursor(BoolVariable target)
        {
            LockCursor(target.value);
        }
        public void LockCursor(bool locked)
        {
            DebugMessage.Log(debug, this, $"Lock Cursor to {locked}");

            // Visibility is saved before the lock state changes and written back afterwards, so a
            // lock call leaves the visible flag as it was.
            var visibility = Cursor.visible;

            // Unlocking uses Confined rather than None, so the cursor stays inside the game
            // window.
            Cursor.lockState = locked ? CursorLockMode.Locked : CursorLockMode.Confined;
            Cursor.visible = visibility;
        }
        public void ShowCursor(BoolVariable target)
        {
            ShowCursor(target.value);
        }
        public void ShowCursor(bool show)
        {          
            DebugMessage.Log(debug, this, $"Cursor visibility to {show}");

            Cursor.visible = show;
        }
        public void GetLockState(BoolVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Lock State in {target}");
            // Only Locked maps to true; Confined, the state that LockCursor(false) sets, reads as
            // false.
            target.value = Cursor.lockState == CursorLockMode.Locked;
        }
        public void GetVisibilityState(BoolVariable target)
        {
            DebugMessage.Log(debug, this, $"Get Visibility State in {target}");
            target.value = Cursor.visible;
        }
    }
}
