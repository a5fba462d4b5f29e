/*
 * Defines a mineral object type that derives from VarwinObject; its Start and Update methods are
 * empty, so it adds no behaviour beyond the base class.
 */
using System;
using UnityEngine;
using Varwin;
using Varwin.Data;
using Varwin.Data.ServerData;
using Varwin.PUN;
using Varwin.Public;
using Varwin.Types;
using Varwin.UI;
using Object = System.Object;
using Video = Varwin.Public.Video;
namespace Varwin.Types.SmallMineral_23ced407e6be46d5a6e48e8e19c7339a
{
	public class SmallMineral : Varwin.Public.VarwinObject
	{
		private void Start()
		{
		}
		private void Update()
		{
		}
	}
}
