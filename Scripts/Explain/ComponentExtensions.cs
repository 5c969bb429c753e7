using UnityEngine;

namespace Explain
{
    ///<summary>Extensions on Unity's <see cref="Component"/> class.</summary>
    public static class ComponentExtensions
    {
        ///<summary>Gets the path of a component (will not include the name of the component itself).</summary>
        public static string GetHierarchyPath(this Component component)
        {
            // A null or destroyed component throws here and yields an empty path instead of
            // propagating.
            try
            {
                return component.transform.GetHierarchyPath();
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
