/*
 * Wraps a Unity GameObject for the Varwin runtime: the constructor hands the object to the base
 * Wrapper, then caches the object's descriptor component and the VarwinObject found under that
 * descriptor.
 */
using System;
using Varwin;
using Varwin.Public;
using Varwin.WWW;
using UnityEngine;
using UnityEngine.Networking;
using TMPro;
using Object = System.Object;
using Unity.Netcode;
using Varwin.PublicTypes;
using UnityEngine.UI;
using Varwin.UI;
using Varwin.UI.MiniJSON;
using IngameDebugConsole;
using Console = IngameDebugConsole.Console;

namespace Varwin.Types.Path1_e01dc2186a7f4a3ba93dbd0a0ba8fb64
{
    /// <summary>
    /// Класс-обертка для объекта. 
    /// </summary>
    public class Path1Wrapper : Wrapper
    {
        /// <summary>
        /// Конструктор класса
        /// </summary>
        /// <param name="gameObject">Объект типа <see cref="UnityEngine.GameObject" /></param>
        public Path1Wrapper(GameObject gameObject) : base(gameObject)
        {
            // The GameObject must carry a VarwinObjectDescriptor, because the next step searches
            // from it.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the VarwinObject is still found while it
            // is disabled.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);

        }
    }
}
