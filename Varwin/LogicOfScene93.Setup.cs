/*
 * Prepares and starts this scene's logic. PrepareScene sets Zhizni to 3, deactivates a fixed set
 * of collection objects, and draws one random value that picks both a medicine object and its
 * matching name. Setup then attaches ValueChanged handlers to the scene variables and starts
 * coroutines that switch off player gravity, greet the player, set Obshchee_vremya and run the
 * remaining scene routines. Events registers a collision handler and two zone-entry handlers.
 * Every routine here except Setup and the two empty platform-mode overrides wraps its steps in a
 * BlocklyLogger scope, entered before the steps and exited after them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Varwin.Data;
using Varwin.Public;
using static Varwin.VMath;
using Varwin;
using Varwin.Types;
using Varwin.WWW;
using Varwin.PlatformAdapter;

namespace Varwin
{
    public partial class LogicOfScene93 : SceneLogic
    {
        #region Variables

        #endregion
        #region Objects

        #endregion

        #region Coroutines

        protected override IEnumerator PrepareScene()
        {
            // Counts the inner coroutines still running. The local function captures this variable
            // through its closure and decrements it when it finishes.
            int runningCoroutinesCounter = 0;

            runningCoroutinesCounter++;
            StartCoroutine(runningCoroutine());

            // Waits frame by frame until the counter is zero. Unity's StartCoroutine runs the
            // inner coroutine up to its first yield at once, and the decrement comes before that
            // yield, so the counter is already zero here and no frame passes.
            while (runningCoroutinesCounter > 0)
            {
                yield return null;
            }

            // Marks preparation as finished only after the inner coroutine has done its work.
            yield return true;

            IEnumerator runningCoroutine()
            {
                IBlocklyLogger logger2 = BlocklyLogger.EnterScope("u1w1EU{pX4zQopo1PAGP");
                logger2.Log("=Luwss?vZ?*tE5dcR(|`"); logger2.Log("s~9h-Dhad_|$u@;yUnHy"); Zhizni.Value = 3;
                logger2.Log("(JD=pgY@7kJS]ZF`VU=o"); Collection.Get(54).Deactivate();
                logger2.Log(".WWYn$*NZ*/jWPUFaob1"); Collection.Get(55).Deactivate();
                logger2.Log("(1-?CQo7[WV0J,^eoaRs"); Collection.Get(56).Deactivate();
                logger2.Log(",c#vn`l;,Sn4#Gg:0E`W"); Collection.Get(34).Deactivate();
                logger2.Log("Q`EM7VCTAC3)7#z~hej="); Collection.Get(35).Deactivate();
                logger2.Log("/-Bi~fK;_-|/Bl.w6at-"); Collection.Get(36).Deactivate();
                logger2.Log("#G9S~}M8sG:KDcqs}OCa"); Collection.Get(37).Deactivate();
                logger2.Log("[HJH,Lv3sBNTS;_,=#]S"); Collection.Get(54).Deactivate();
                logger2.Log("k(3Q,{[(LDsQ6]!;*#b^"); Collection.Get(55).Deactivate();
                logger2.Log("S6*bC*a,-GH0J@KZwGow"); Collection.Get(56).Deactivate();
                logger2.Log(":%5{Mmt4]]X#oZ0e2-sS"); Collection.Get(32).Deactivate();
                logger2.Log(".AmqF~i-vmu[i~w{:G5X"); Collection.Get(33).Deactivate();
                logger2.Log(",9p:]@L0!^p!-w2C_G0B"); Collection.Get(40).Deactivate();
                // This one draw is shared by both lists below. Each list is indexed with
                // Random.Value - 1, so a value of 2 gives index 1.
                logger2.Log("HdVZNF4{6%5Znq@lpGXe"); Random.Value = RandomInt(1, 3);
                // The order of this list matters, because each position pairs with the same
                // position in Zadanie. With Random.Value = 2, Lekarstvo_2 becomes
                // Collection.Get(54) and Zadanie_malchik becomes the second name.
                logger2.Log("lW!3~~jma6oeQ^^#fq/_"); Lekarstvo.Value = new List<object> { Collection.Get(56), Collection.Get(54), Collection.Get(55) };
                logger2.Log("K,/l/4c9u?KUzOkwR%By"); Lekarstvo_2.Value = VList.GetItem(Lekarstvo.Value, Random.Value - 1, false);
                logger2.Log("sOFC=ce1!(FBQ=U*GTAO"); Zadanie.Value = new List<object> { "Тантум Верде Фотре", "Аспирин", "Стрепсилс" };
                logger2.Log("Vm*ST=fKI6M}dkV-u/MS"); Zadanie_malchik.Value = VList.GetItem(Zadanie.Value, Random.Value - 1, false);
                BlocklyLogger.ExitScope(logger2);
                // Decremented before the final yield so that the wait loop in PrepareScene can
                // end.
                runningCoroutinesCounter--;
                yield return null;
            }
        }

        protected override void OnPlatformModeChangedToVr()
        {
        }

        protected override void OnPlatformModeChangedToDesktop()
        {
        }

        #endregion
        protected override void Setup()
        {
            // Handlers are attached before any coroutine starts. Values the coroutines assign,
            // such as Obshchee_vremya in SetTotalTime, are therefore set with the handlers already
            // in place.
            Obshchee_vremya.ValueChanged += OnValueChanged__Obshchee_vremya;
            Zhizni.ValueChanged += OnValueChanged__Zhizni;
            Zadanie_malchik.ValueChanged += OnValueChanged__Zadanie_malchik;
            Lekarstvo_2.ValueChanged += OnValueChanged__Lekarstvo_2;
            Random.ValueChanged += OnValueChanged__Random;
            Lekarstvo.ValueChanged += OnValueChanged__Lekarstvo;
            Zadanie.ValueChanged += OnValueChanged__Zadanie;
            StartCoroutine(TurnGravityOff());
            StartCoroutine(GreetPlayer());
            StartCoroutine(MakeItems());
            StartCoroutine(MakeMedicines());
            StartCoroutine(WatchLives());
            StartCoroutine(Countdown());
            StartCoroutine(SetTotalTime());
        }

        #region Init
        protected override void Events()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("-1hBOQWQIJGkQt{#f*.5");
            // Calls CollisionHandler1 when Collection.Get(32) starts touching Collection.Get(46).
            CollisionDispatcher.AddCollisionStartHandler(Collection.Get(32), Collection.Get(46), new CollisionDispatcher.CollisionHandler(CollisionHandler1));
            // Two handlers are bound to the same zone event on Collection.Get(58). Both are named
            // by string, so the compiler does not check them if the methods are renamed.
            logger.Log("R%S_x`/z4AtAlP-D9RhQ"); LogicUtils.AddEventHandler(this, Collection.Get(58), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler1");
            logger.Log("SGo2q5e{*-^dM.=7gl5H"); LogicUtils.AddEventHandler(this, Collection.Get(58), "Zone_0_ObjectEntered", "Zone_0_ObjectEnteredHandler2");
            BlocklyLogger.ExitScope(logger);
        }
        #endregion
        #region Scene Logic
        #region TurnGravityOff

        private IEnumerator TurnGravityOff()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("oL80YO81|_olC|Vj/#N6");
            // The gravity mode is looked up in DynamicValueDictionary by its full key string.
            logger.Log("cY6G~uY~mK5CqmqGA/tP"); Collection.Get(2).GravitySetter = DynamicValueDictionary.Get("Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2.Player.Gravity.GravityOff");
            BlocklyLogger.ExitScope(logger);
            yield return null;

        }
        #endregion

        #region GreetPlayer

        private IEnumerator GreetPlayer()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("brn9]w:d?Ko7#{P.1I`5");
            logger.Log("/N_jh6?vO$-=9E/7_fND"); logger.Log("QCvL,cW6Cjs3lA4ySn/A");
            // The spoken text ends with Zadanie_malchik.Value, the name chosen in PrepareScene.
            Collection.Get(57).VarwinBot_7da301c9_SayText(VString.Concat("Привет, я нашёл в лесу раненую собаку, помоги мне её вылечить, когда я увидел её в ней был дротик, видимо с ядом. Она еле стоит на ногах. Ей нужен: ", Zadanie_malchik.Value));
            logger.Log("adSnz8!Epis!/:v|Y_m0");
            // The panel shows a label line, then the current Zhizni value on a new line.
            Collection.Get(65).PanelText = VString.Concat("Жизни собаки:", System.Environment.NewLine, Zhizni.Value);
            BlocklyLogger.ExitScope(logger);
            yield return null;

        }
        #endregion

        #region SetTotalTime

        private IEnumerator SetTotalTime()
        {
            IBlocklyLogger logger = BlocklyLogger.EnterScope("Oq/n;Ji{,[3A4/9w`,E`");
            // Sets Obshchee_vremya to 240 once. The coroutine then yields a single frame and ends.
            logger.Log("o!}{C;fCKg.|HnL5=iFh"); Obshchee_vremya.Value = 240;
            BlocklyLogger.ExitScope(logger);
            yield return null;

        }
        #endregion

        #endregion

    }
}
