/*
 * Forwards five on/off flags of a Unity GameObject (enabled, active, grab, use and touch) to a
 * VarwinObject component found once at construction. Every property getter and setter reads or
 * writes that component directly and stores nothing itself.
 */
using Varwin;
using Varwin.Public;

namespace Varwin.Types.SMBldCastleTowerTop01_ea2cd15a85f14606a41e8af3d8d8abf2
{
    public class SMBldCastleTowerTop01Wrapper : Wrapper
    {
        public SMBldCastleTowerTop01Wrapper(UnityEngine.GameObject gameObject) : 
                base(gameObject)
        {
            VarwinObjectDescriptor = gameObject.GetComponent<Varwin.Public.VarwinObjectDescriptor>();
            // Passing true includes inactive children, so the component is found even while its
            // object is disabled; the first match, possibly on the descriptor's own object, serves
            // every property below.
            VarwinObject_0 = VarwinObjectDescriptor.GetComponentInChildren<Varwin.Public.VarwinObject>(true);
        }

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

        /// <summary>
        /// Grab, use and touch flags follow the same pass-through pattern, so changes made
        /// elsewhere on the component show up here immediately.
        /// </summary>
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
    }
}
