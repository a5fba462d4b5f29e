/*
 * Wraps a fruit bowl game object, storing its descriptor component and the first VarwinObject
 * found on or beneath it.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;
namespace Varwin.Types.PropFruitBowl_a40c0bc264c64f73a94d782f263853ad
{
    public class PropFruitBowlWrapper : Wrapper
    {
        public PropFruitBowlWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true makes the search include inactive children.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}
