/*
 * Moves a game object straight down or up onto world height zero, keeping its x and z.
 */
using UnityEngine;

namespace AlreRel
{
	public static class LANREVANTransform
	{
		public static void SetYZero(GameObject target)
		{
			target.transform.position = new Vector3(target.transform.position.x, 0f, target.transform.position.z);
		}
	}
}
