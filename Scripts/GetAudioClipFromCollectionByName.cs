/*
 * Looks up an audio clip by name in two parallel lists, where each name sits at the same index as
 * its clip. The result goes into the output reference or a given variable, and the name comes from
 * targetName, a string or a string variable.
 */
using System.Collections.Generic;
using UnityEngine;
using LANREVAN.ModularSetup;

[CreateAssetMenu(menuName = "ScriptableObjects/Misc/GetAudioClipFromCollectionByName")]
public class GetAudioClipFromCollectionByName : ScriptableObjectBase
{
    [Header("Get Audio Clip From Collection By Name")]
    [SerializeField] List<AudioClip> audioClips = new List<AudioClip>();
    [SerializeField] List<string> audioClipNames = new List<string>();
    [SerializeField] StringReference targetName;
	[Space()]
	[SubHeader("output")]
	[SerializeField] AudioClipReference targetClip;
    public void GetAudioClip()
    {
        targetClip.value = GetClip(targetName.value);
    }
    public void GetAudioClip(AudioClipVariable target)
	{
		DebugMessage.Log(debug, this, "Get audio clip into " + target);
		target.value = GetClip(targetName.value);
	}
    public void SetAudioClip(string target)
    {
		DebugMessage.Log(debug, this, "Set audio clip with name " + target);
		targetClip.value = GetClip(target);
    }
	public void SetAudioClip(StringVariable target)
    {
		DebugMessage.Log(debug, this, "Set audio clip with name " + target);
		targetClip.value = GetClip(target.value);
    }
    AudioClip GetClip(string name)
    {
        // A missing name logs an error and returns null, which then overwrites the output clip.
        if (!audioClipNames.Contains(name))
        {
            DebugMessage.LogError(true, this, "name not found");
            return null;
        }
        // With duplicate names the first match wins, and its index must also exist in audioClips
        // or the lookup throws.
        int i = 0;
        foreach (string n in audioClipNames)
        {
            if (n == name)
                break;
            i++;
        }
        return audioClips[i];
    }
}
