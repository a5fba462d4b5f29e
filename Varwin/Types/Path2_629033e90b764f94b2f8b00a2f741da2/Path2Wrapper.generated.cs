#if VARWIN

using System;

using UnityEngine;

using Object = UnityEngine.Object;

using Varwin;
using Varwin.Public;

#pragma warning disable CS0618

namespace Varwin.Types.Path2_629033e90b764f94b2f8b00a2f741da2
{
    public class Path2Wrapper : Wrapper
    {
        public Path2Wrapper(GameObject gameObject) : base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }
    }
}

#endif
