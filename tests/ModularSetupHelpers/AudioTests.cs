/*
 * Checks two audio helpers. One is a component that plays a one-shot and then a set of clips in
 * sequence while a bound bool tracks playback. The other is an asset that maps names to clips
 * across two parallel lists.
 */
using System.Collections.Generic;
using LANREVAN.ModularSetup;
using UnityEngine;
using Xunit;
using static Tests.ModularSetupHelpers.BridgeTests;

namespace Tests.ModularSetupHelpers
{
    public class AudioTests : Scene
    {
        [Fact]
        public void ComponentPlaysAShotAndASetInSequence()
        {
            var go = new GameObject("speaker");
            var source = go.AddComponent<AudioSource>();
            var playing = Asset<BoolVariable>();
            // The playing flag reference is taken off its constant and bound to the playing
            // variable, so the test can watch it.
            var speaker = Add<SetAudioSourceValuesAsVariable>(go, s =>
            {
                s.target = source;
                var flag = Get<BoolReference>(s, "playingRuntimeSetAudioClips");
                flag.useConstant = false;
                flag.variable = playing;
            });
            var shot = Clip("shot", 0.2f);
            var clips = Asset<AudioClipRuntimeSet>();
            clips.Add(Clip("a", 1f));
            clips.Add(Clip("b", 1f));

            // The 0.2 s shot starts along with clip a, and b follows when a's 1 s ends. After 0.9
            // s two clips have played, after 1.1 s all three have, and once b ends at about 2 s
            // the flag is false.
            speaker.PlayOneShot(Var<AudioClipVariable, AudioClip>(shot));
            speaker.PlayAudioClips(clips);
            Assert.True(playing.value);
            EngineHost.RunFor(0.9f);
            Assert.Equal(2, EngineHost.PlayedClips(source).Count);
            EngineHost.RunFor(0.2f);
            Assert.Equal(new[] { shot, clips.GetItems()[0], clips.GetItems()[1] }, EngineHost.PlayedClips(source));
            EngineHost.RunFor(1f);

            Assert.False(playing.value);
        }

        [Fact]
        public void CollectionFindsClipsByName()
        {
            var x = Clip("x", 1f);
            var y = Clip("y", 1f);
            var collection = Asset<GetAudioClipFromCollectionByName>();
            // Names and clips match by position, so y is found under the name y.
            Set(collection, "audioClips", new List<AudioClip> { x, y });
            Set(collection, "audioClipNames", new List<string> { "x", "y" });
            Get<StringReference>(collection, "targetName").value = "y";
            var output = Get<AudioClipReference>(collection, "targetClip");
            var found = Asset<AudioClipVariable>();

            collection.GetAudioClip(found);
            collection.SetAudioClip(Var<StringVariable, string>("x"));
            Assert.Same(y, found.value);
            Assert.Same(x, output.value);

            // An unknown name clears targetClip and logs an error containing name not found.
            collection.SetAudioClip("z");
            Assert.Null(output.value);
            Assert.Contains(EngineHost.Errors, e => e.Contains("name not found"));
        }
    }
}
