/*
 * Wraps a scene object and forwards five enable and active flags to the Flowers component found on
 * it or its children, so callers read and set them through the wrapper.
 */
using Varwin.Types.Flowers_d24008525a6942eeb9c62ed689ddfa23;
using Varwin.Public;
using UnityEngine;

namespace Varwin.Types.Flowers_b595c063c2264e8497b4cdc4a981eda2
{
    public partial class FlowersWrapper : Varwin.Wrapper
    {
        public Flowers Flowers_0;

        public FlowersWrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // The search covers inactive children too, and the cast fails if the first
            // VarwinObject found is not Flowers.
            Flowers_0 = (Flowers) VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }

        /// <summary>
        /// Each property reads and writes Flowers_0 directly and keeps no state of its own.
        /// </summary>
        public bool IsObjectEnabled { get => Flowers_0.IsObjectEnabled; set => Flowers_0.IsObjectEnabled = value; } 
        public bool IsObjectActive { get => Flowers_0.IsObjectActive; set => Flowers_0.IsObjectActive = value; } 
        public bool GrabEnabled { get => Flowers_0.GrabEnabled; set => Flowers_0.GrabEnabled = value; } 
        public bool UseEnabled { get => Flowers_0.UseEnabled; set => Flowers_0.UseEnabled = value; } 
        public bool TouchEnabled { get => Flowers_0.TouchEnabled; set => Flowers_0.TouchEnabled = value; } 
    }
}
