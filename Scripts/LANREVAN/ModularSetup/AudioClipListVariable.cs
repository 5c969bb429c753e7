/*
 * Variable asset holding a list of audio clips, with no asset menu entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace LANREVAN.ModularSetup
{
    public class AudioClipListVariable : Variable<List<AudioClip>, AudioClipListVariable>
    {
    }
}
