/*
 * Variable holding a plain object, with no asset menu entry.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace LANREVAN.ModularSetup
{
    public class ObjectVariable : Variable<object, ObjectVariable>
	{
	}
}
