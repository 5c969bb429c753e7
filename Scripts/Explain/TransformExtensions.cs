using UnityEngine;

namespace Explain
{
    ///<summary>Extensions on Unity's <see cref="Transform"/> class.</summary>
    public static class TransformExtensions
    {
        ///<summary>Gets the path of an object.</summary>
        public static string GetHierarchyPath(this Transform transform)
        {
            // Builds the path root first, e.g. C under B under root A gives "A/B/C".
            string path = transform.name;
            while (transform.parent)
            {
                transform = transform.parent;
                path = transform.name + "/" + path;
            }
            return path;
        }
    }
}
