using System;
using UnityEngine;
using Varwin;
using Varwin.Data.ServerData;
using Varwin.Localization;
using Varwin.Helpers;
using Varwin.PlatformAdapter;
using Varwin.Public;
using Varwin.Web;
using Varwin.WWW;
using Varwin.Platform;
using System.Collections;
using Varwin.Data;
using System.Collections.Generic;
using Varwin.Models.Data;
using DarkTonic.MasterAudio;
using Varwin.Log;
using TMPro;
using Varwin.UI;
using SensorEvent = Varwin.PUN.SensorEvent;


namespace Varwin
{
    public partial class LogicOfScene93 : SceneLogic
    {
        /// <summary>
        /// Coroutine started when an object enters zone 0; it acts only when the entering target
        /// equals the value held in Lekarstvo_2, and otherwise just closes its logger scope.
        /// </summary>
        private IEnumerator Zone_0_ObjectEnteredHandler1(Wrapper zoneTarget, Wrapper sender)
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("0`5]ojvutl}62gl,ErCb");
            logger.Log("#m86:xtM/-}q#|]L[8Xx");
            if (VCompare.NotEmpty(VCompare.Equals(zoneTarget, Lekarstvo_2.Value)))
            {
                logger.Log("{`lQ~HR~(mIeWME$wWu~");
                // Object 57 from the collection speaks a fixed line before the target is hidden.
                Collection.Get(57).VarwinBot_7da301c9_SayText("Спасибо, ты помог моей собаке");
                logger.Log("Lj~CO9Z9+_GS}JL!-AiZ");
                zoneTarget.Deactivate();
                logger.Log("Zi#nB*JJHdE@[9~J/8R}");
                // Waits five real-time seconds, unaffected by time scale, before the scene
                // changes.
                yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(5));
                logger.Log("N7n)vros3#eslCn_W*ll");
                yield return null;
                // Loads the next scene by its identifier after one extra frame.
                Scene.Load(@"2797a19f-a605-45db-9535-02d0776f60d2");
            }

            // Reached on both branches, closing the scope opened by EnterScope at the start.
            BlocklyLogger.ExitScope(logger);
        }
    }
}
