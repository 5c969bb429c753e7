/*
 * Checks the pickers that copy one entry of a runtime set into a variable, for colours, sprites
 * and textures, and the integer picker that draws from a range. Colors builds a filled
 * ColorRuntimeSet, and both tests use it. Random results are judged over sixty draws by collecting
 * them in hash sets. The by-index test depends on entries keeping the order in which they were
 * added.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using LANREVAN.ModularSetup.Misc;
using UnityEngine;
using Xunit;

namespace Tests.ModularSetupHelpers
{
    public class PickTests : Scene
    {
        /// <summary>
        /// Entries are added in argument order, so index 0 is the first colour passed. The index
        /// test relies on this: index 1 is green.
        /// </summary>
        static ColorRuntimeSet Colors(params Color[] colors)
        {
            var set = Asset<ColorRuntimeSet>();
            foreach (var c in colors) set.Add(c);
            return set;
        }

        [Fact]
        public void RandomPicksComeFromTheSetOrTheRange()
        {
            var set = Colors(Color.red, Color.green, Color.blue);
            var pick = Asset<ColorGetRandom>();
            Set(pick, "runtimeSet", set);
            var color = Asset<ColorVariable>();
            var sprites = Asset<SpriteRuntimeSet>();
            var sprite = new Sprite();
            sprites.Add(sprite);
            var spritePick = Asset<SpriteGetRandom>();
            Set(spritePick, "runtimeSet", sprites);
            var spriteVar = Asset<SpriteVariable>();
            var range = Asset<IntRandomEntryInRange>();
            Get<IntReference>(range, "minRange").value = 1;
            Get<IntReference>(range, "maxRange").value = 3;
            var number = Asset<IntVariable>();
            var picked = new HashSet<Color>();
            var drawn = new HashSet<int>();

            // With sixty draws from three colours, a run that misses one colour, or one of the two
            // whole numbers in range, is very unlikely. This keeps the set-size checks stable.
            for (int i = 0; i < 60; i++)
            {
                pick.GetRandom(color);
                // The picker records the index it chose in its entryIndex reference, so the copied
                // colour must equal the set entry at that index.
                Assert.Equal(set.GetItems()[Get<IntReference>(pick, "entryIndex").value], color.value);
                picked.Add(color.value);
                range.GetRandomInRange(number);
                drawn.Add(number.value);
            }
            // The sprite set holds a single entry, so the random pick can only return that sprite.
            spritePick.GetRandom(spriteVar);

            Assert.Equal(3, picked.Count);
            // A range of 1 to 3 is expected to give only 1 and 2, so the upper bound is exclusive.
            Assert.Equal(new HashSet<int> { 1, 2 }, drawn);
            // Assert.Same checks that the variable holds the very sprite object placed in the set.
            Assert.Same(sprite, spriteVar.value);
        }

        [Fact]
        public void EntryByIndexCopiesThatEntry()
        {
            var byIndex = Asset<ColorGetEntryByIndex>();
            Set(byIndex, "runtimeSet", Colors(Color.red, Color.green, Color.blue));
            // Index 1 points at the second entry, green.
            Get<IntReference>(byIndex, "entryIndex").value = 1;
            var textures = Asset<TextureRuntimeSet>();
            var texture = new Texture2D(2, 2);
            textures.Add(texture);
            var textureByIndex = Asset<TextureGetEntryByIndex>();
            Set(textureByIndex, "runtimeSet", textures);
            var color = Asset<ColorVariable>();
            var textureVar = Asset<TextureVariable>();

            byIndex.GetByIndex(color);
            textureByIndex.GetByIndex(textureVar);

            Assert.Equal(Color.green, color.value);
            // The texture must be the same object placed in the set, not an equal one.
            Assert.Same(texture, textureVar.value);
        }
    }
}
