/*
 * Iterates a color runtime set and adds nothing to the generic loop.
 */
using UnityEngine;
using LANREVAN.ModularSetup;
namespace LANREVAN.Depricated
{
    public class ForEachColor : ForEachRuntimeSet<Color, ColorVariable, ColorReference, ColorRuntimeSet>
    {
    }
}
