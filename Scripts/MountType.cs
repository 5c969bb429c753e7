/*
 * Memberless asset type made from the Create menu, whose instances differ only by identity.
 */
using LANREVAN.ModularSetup;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObjects/Interaction/Types/MountType")]
public class MountType : ScriptableObjectBase { }
