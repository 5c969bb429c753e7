/*
 * A serializable closure of RuntimeSetReference over the UIData types, with no members of its own.
 */
using LANREVAN.ModularSetup;
using System;
using UnityEngine;

namespace LANREVAN.UI
{
    [Serializable]
    public class UIDataRuntimeSetReference : RuntimeSetReference<UIData, UIDataVariable, UIDataRuntimeSet>
    {
    }
}
