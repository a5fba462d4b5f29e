/*
 * Wraps a picnic table's game object, caching its descriptor component and the VarwinObject found
 * beneath it.
 */
using UnityEngine;
using Varwin.Public;


namespace Varwin.Types.PicnicTable_0481e38da9eb47af911ef3a1914b0bc2
{
	public class PicnicTableWrapper : Varwin.Wrapper
	{
		public PicnicTableWrapper(UnityEngine.GameObject gameObject) : base(gameObject)
		{
			VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
			// Relies on the descriptor found above; true lets inactive children match too.
			VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
		}
	}
}
