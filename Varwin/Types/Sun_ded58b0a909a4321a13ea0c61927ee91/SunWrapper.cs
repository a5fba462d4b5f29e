/*
 * Exposes the enabled, active, grab, use and touch switches of a scene object by forwarding each
 * get and set to a VarwinObject found under the object's descriptor. The constructor resolves that
 * target once, so every property reads and writes the same component afterwards.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using Varwin.Public;

namespace Varwin.Types.Sun_ded58b0a909a4321a13ea0c61927ee91
{
	public class SunWrapper : Varwin.Wrapper
	{
		public bool IsObjectEnabled
		{
			get
			{
				return VarwinObject_0.IsObjectEnabled;
			}
			set
			{
				VarwinObject_0.IsObjectEnabled = value;
			}
		}
	
		public bool IsObjectActive
		{
			get
			{
				return VarwinObject_0.IsObjectActive;
			}
			set
			{
				VarwinObject_0.IsObjectActive = value;
			}
		}
	
		public bool GrabEnabled
		{
			get
			{
				return VarwinObject_0.GrabEnabled;
			}
			set
			{
				VarwinObject_0.GrabEnabled = value;
			}
		}
	
		public bool UseEnabled
		{
			get
			{
				return VarwinObject_0.UseEnabled;
			}
			set
			{
				VarwinObject_0.UseEnabled = value;
			}
		}

		public bool TouchEnabled
		{
			get
			{
				return VarwinObject_0.TouchEnabled;
			}
			set
			{
				VarwinObject_0.TouchEnabled = value;
			}
		}

		public SunWrapper(GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
			// Searches from the descriptor set just above, so it must run after it; passing true
			// also finds a VarwinObject on an inactive child.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		}
	}
}
