using UnityEngine;

namespace LANREVAN.ModularSetup
{
	///<summary>
	///A Game Event can be saved on a save file.
	///</summary>
	[CreateAssetMenu(menuName = "ScriptableObjects/ModularSetup/Variable/GameEvent")]
    public class GameEventVariable : Variable<GameEvent, GameEventVariable>
    {
    }
}
