/*
 * Wraps a Varwin game object: the constructor reads the object's VarwinObjectDescriptor and keeps
 * the SmallMineral component found beneath it in a public field.
 */
using UnityEngine;
using UnityEngine.XR;
using Varwin;
using Varwin.Data;
using Varwin.Data.ServerData;
using Varwin.PUN;
using Varwin.Public;
using Varwin.SimpleJSON;
using Varwin.Types;

namespace Varwin.Types.SmallMineral_23ced407e6be46d5a6e48e8e19c7339a
{
	public partial class SmallMineralWrapper : Wrapper
	{
		 public SmallMineral SmallMineral_0;

		 public SmallMineralWrapper(GameObject gameObject) : base(gameObject)
		 {
		     VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
		     // Passing true also searches inactive children, and the cast throws if the first
		     // VarwinObject found is not a SmallMineral.
		     SmallMineral_0 = (SmallMineral) VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
		 }
		
	}
}
