/*
 * Polls once per real-time second, in an endless loop, whether object 64 contains each of six
 * pairs drawn from objects 34 to 37. For each pair found inside, both objects of the pair are
 * moved to fixed coordinates, and three of the pairs also activate one of objects 54, 55 or 56.
 * The six checks are separate if statements, so several pairs can act in the same tick. For
 * example, with 34, 35 and 36 all inside, pairs 35+36, 35+34 and 34+36 fire, and both 55 and 54
 * are activated. Each object always goes to the same spot, whichever pair moved it.
 */
using System.Collections;
using UnityEngine;
using Varwin.Core.Behaviours.ConstructorLib;

namespace Varwin
{
  public partial class LogicOfScene93
  {
      /// <summary>
      /// As an iterator, this runs only while it is driven as a coroutine, and the loop has no
      /// exit, so it ends only when that coroutine is stopped.
      /// </summary>
      private IEnumerator MakeMedicines()
      {
          // The scope is entered once, and every later step writes a fixed log entry through it
          // before it acts.
          IBlocklyLogger __scope = BlocklyLogger.EnterScope("Tk`,7[RcoE:as[fY,x#Z");
          __scope.Log("E.W:a3TJZ+9cQAyg*A)U");
          while (true)
          {
          // The real-time wait ignores Time.timeScale, and the first check comes only after the
          // first one-second delay.
          yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
          __scope.Log("*Ai]$:-@P|~{1sPpo^28");
          // Each containment result is wrapped in VCompare.NotEmpty, then the combined result is
          // wrapped again, so the block runs only when both objects are reported inside 64.
          if (VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(35))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(36)))))
          {
              __scope.Log("AO83eQ!Or.z;ejAe%)uu");
              Collection.Get(35).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.6732, 2.431575, 101.8607));
              __scope.Log("[|IYI*G?S5:py?n_b-nd");
              Collection.Get(36).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.62783, 2.411114, 100.8234));
              __scope.Log("iDL|{yYNZ:G_$p(N0w)m");
              Collection.Get(55).Activate();
          }
          __scope.Log("SB_1K?on{df{:vLi`uqW");
          // This pair, like the other two pairs without an Activate call, only repositions its two
          // objects.
          if (VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(37))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(36)))))
          {
              __scope.Log("X.?]ycEbfL/JvixPwlg6");
              Collection.Get(36).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.62783, 2.411114, 100.8234));
              __scope.Log("QCYd7T(SJe.=]sTU,j9|");
              Collection.Get(37).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.5668, 2.4174, 99.54997));
          }
          __scope.Log("*bh:uS~!Z,O[9ihy$R|O");
          if (VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(35))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(34)))))
          {
              __scope.Log(":HslajPiw/m{R3s(Kr+k");
              Collection.Get(34).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.70514, 2.458229, 103.1273));
              __scope.Log("]qYv*6Za;8M(ajOZC}wX");
              Collection.Get(35).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.6732, 2.431575, 101.8607));
              __scope.Log("#kU2^[x%c-fKpI0g-wl8");
              Collection.Get(54).Activate();
          }
          __scope.Log("LPOp;+tPcMXbmD8$S9,!");
          if (VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(34))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(36)))))
          {
              __scope.Log("TpPp%xUyez#N@=2_yz|H");
              Collection.Get(34).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.70514, 2.458229, 103.1273));
              __scope.Log("1g.6BYOa{3sHNSlMW-/m");
              Collection.Get(36).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.62783, 2.411114, 100.8234));
          }
          __scope.Log("hSvmoQ?boP$`rWhcQ8is");
          if (VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(34))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(37)))))
          {
              __scope.Log("fW}Q1F#rA^t!_VD-[dA9");
              Collection.Get(34).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.70514, 2.458229, 103.1273));
              __scope.Log("ef;98QqXG[UDgvU:$yUT");
              Collection.Get(37).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.5668, 2.4174, 99.54997));
          }
          __scope.Log("%Gm%o(8iAmIAw::ze_~l");
          if (VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(35))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(37)))))
          {
              __scope.Log("A1PLzjob6N=)Ry_fUsS!");
              Collection.Get(35).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.6732, 2.431575, 101.8607));
              __scope.Log("TWWSQ8^.Nq(I35XYZ*s1");
              Collection.Get(37).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-42.5668, 2.4174, 99.54997));
              __scope.Log("-DE[CAx9~+7|.|tS!!%A");
              // Because the checks rerun every second, the positions are set and the objects
              // activated again on each tick where the pair is still reported inside 64.
              Collection.Get(56).Activate();
          }
          }
      }
  }
}
