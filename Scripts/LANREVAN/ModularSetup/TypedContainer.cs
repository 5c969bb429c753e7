/*
 * Concrete container components for colors, ints, sprites and strings, plus a transform list
 * container whose factory supplies a fresh reference when AddTarget finds none. Closing the
 * generics lets Unity add these as components to GameObjects.
 */
using UnityEngine;

namespace LANREVAN.ModularSetup
{
    public class ColorContainer : Container<Color, ColorVariable, ColorReference>
    {
    }
    public class IntContainer : Container<int, IntVariable, IntReference>
    {
    }
    public class SpriteContainer : Container<Sprite, SpriteVariable, SpriteReference>
    {
    }
    public class StringContainer : Container<string, StringVariable, StringReference>
    {
    }
    public class TransformsContainer : ListContainer<Transform, TransformVariable, TransformRuntimeSet, TransformRuntimeSetReference>
    {
        public override TransformRuntimeSetReference ReturnNewRefRunT()
        {
            return new TransformRuntimeSetReference();
        }
    }
}
