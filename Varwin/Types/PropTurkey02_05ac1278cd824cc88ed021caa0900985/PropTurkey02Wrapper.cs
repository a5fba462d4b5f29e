/*
 * Wraps a Unity game object for Varwin by finding its VarwinObject component once, in the
 * constructor, and passing five on/off flags straight through to it. The wrapper stores none of
 * these values itself, so each read or write acts on that component.
 */
using UnityEngine;
using Varwin;
using Varwin.Public;

namespace Varwin.Types.PropTurkey02_05ac1278cd824cc88ed021caa0900985
{
    public class PropTurkey02Wrapper : Wrapper
    {
        public PropTurkey02Wrapper(GameObject gameObject) : base(gameObject)
        {
            // Unity's GetComponent returns null when the object has no descriptor, and the next
            // line would then throw.
            VarwinObjectDescriptor = gameObject.GetComponent<VarwinObjectDescriptor>();
            // Passing true also searches inactive children, so a hidden component is still found;
            // the first match on the descriptor's object or its descendants is used.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<VarwinObject>(true);
        }

        /// <summary>
        /// Object Enabled
        /// </summary>
        public bool IsObjectEnabled 
        {
            // Getters and setters forward directly and do no checks, so they depend on the
            // component found in the constructor.
            get => VarwinObject_0.IsObjectEnabled;
            set => VarwinObject_0.IsObjectEnabled = value;
        }
        
        /// <summary>
        /// Object Visibility
        /// </summary>
        public bool IsObjectActive 
        {
            get => VarwinObject_0.IsObjectActive;
            set => VarwinObject_0.IsObjectActive = value;
        }
        
        /// <summary>
        /// Grab Enabled
        /// </summary>
        public bool GrabEnabled 
        {
            get => VarwinObject_0.GrabEnabled;
            set => VarwinObject_0.GrabEnabled = value;
        }
        
        /// <summary>
        /// Use Enabled
        /// </summary>
        public bool UseEnabled 
        {
            get => VarwinObject_0.UseEnabled;
            set => VarwinObject_0.UseEnabled = value;
        }
        
        /// <summary>
        /// Touch Enabled
        /// </summary>
        public bool TouchEnabled 
        {
            get => VarwinObject_0.TouchEnabled;
            set => VarwinObject_0.TouchEnabled = value;
        }
    }
}
