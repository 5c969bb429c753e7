using UnityEngine;

namespace AlreRel
{
    public static class LANREVANTransform
    {
        public static void SetYZero (GameObject target)
        {
            // Works in world space: x and z are kept and y becomes 0.
            target.transform.position = new Vector3(target.transform.position.x,
                                                     0,
                                                     target.transform.position.z);
        }
    }
}
