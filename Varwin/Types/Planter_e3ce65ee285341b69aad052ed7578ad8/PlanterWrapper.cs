/*
 * Wraps a game object, keeping its Varwin descriptor and the first VarwinObject found on it or its
 * children.
 */
using UnityEngine;
using Varwin.Public;
using Varwin;

namespace Varwin.Types.Planter_e3ce65ee285341b69aad052ed7578ad8
{
    /// <summary>
    /// Wrapper for Varwin cs script access
    /// </summary>
    public class PlanterWrapper : Wrapper
    {
        public PlanterWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true lets the search include inactive children, and it checks the
            // descriptor's own object before its descendants.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
