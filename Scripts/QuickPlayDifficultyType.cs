using UnityEngine;

/// <summary>
/// A scriptable object that codifies quick play types, giving the incident types a name.
/// </summary>
[CreateAssetMenu(menuName = "ScriptableObjects/GameModes/GameModes/QuickPlay/Types/DifficultyType")]
public class QuickPlayDifficultyType : ScriptableObject
{
}
