/*
 * Forwards five flags (enabled, active, grab, use, touch) between a Varwin wrapper and the
 * VarwinObject found under the game object's descriptor. The constructor caches that component
 * once, and every property reads or writes it directly with no state of its own.
 */
using UnityEngine;
using Varwin.Public;

namespace Varwin.Types.DENGUEVirus_0f0ad3a494b34f1c8d30c2d8ecb43668
{
    public class DENGUEVirusWrapper : Wrapper
    {
        public DENGUEVirusWrapper(GameObject gameObject) : base(gameObject)
        {
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Passing true also searches inactive children, so the component is found even while
			// its object is disabled.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
		
		public bool IsObjectEnabled
		{
			get {
				return VarwinObject_0.IsObjectEnabled;
			}
			
			set {
				VarwinObject_0.IsObjectEnabled = value;
			}
		}

		public bool IsObjectActive
		{
			get {
				return VarwinObject_0.IsObjectActive;
			}
			
			set {
				VarwinObject_0.IsObjectActive = value;
			}
		}

		public bool GrabEnabled
		{
			get {
				return VarwinObject_0.GrabEnabled;
			}
			
			set {
				VarwinObject_0.GrabEnabled = value;
			}
		}

		public bool UseEnabled
		{
			get {
				return VarwinObject_0.UseEnabled;
			}
			
			set {
				VarwinObject_0.UseEnabled = value;
			}
		}

		public bool TouchEnabled
		{
			get {
				return VarwinObject_0.TouchEnabled;
			}
			
			set {
				VarwinObject_0.TouchEnabled = value;
			}
		}
    }
}
