using UnityEngine;

namespace Explain
{
    ///<summary>Extensions on Unity's <see cref="GameObject"/> class.</summary>
    public static class GameObjectExtensions
    {
        ///<summary>Gets the path of a game object.</summary>
        public static string GetHierarchyPath(this GameObject gameObject)
        {
            // A null or destroyed object throws here and yields an empty path instead.
            try
            {
                return gameObject.transform.GetHierarchyPath();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
