using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Switch;
using UnityEngine;

namespace LANREVAN.SpawnObjects
{
  
    /// <summary>
    /// SpawnLocationTypeSwitch object that is serialized in the inspector.
    /// </summary>
    [System.Serializable]
    public class SpawnLocationTypeSwitch : LANREVAN.ModularSetup.Switch.Switch<SpawnLocationType, SpawnLocationTypeVariable, SpawnLocationTypeReference>
    {}
    
    /// <summary>
    /// Component for sharing
    /// </summary>
    public class SpawnLocationTypeSwitchComponent : SwitchComponent<SpawnLocationType, SpawnLocationTypeVariable, SpawnLocationTypeReference, SpawnLocationTypeSwitch>
    {}
   
    /// <summary>
    /// Scriptable object to be assigned in the project data.
    /// </summary>
    [CreateAssetMenu(menuName = "ScriptableObjects/SpawnObjects/Switches/SpawnLocationType")]
    public class SpawnLocationTypeSwitchSO : SwitchSO<SpawnLocationType, SpawnLocationTypeVariable, SpawnLocationTypeReference, SpawnLocationTypeSwitch>
    {}
}
