/*
 * Runs an endless Unity coroutine that checks once per real-time second whether object 64 contains
 * certain pairs of objects. For each pair it finds, it moves both objects to fixed positions and
 * usually activates one more object. The five checks run one after another within each tick, and
 * they are not exclusive, so several can fire in the same second.
 */
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Data;
using Varwin.WWW;
using UnityEngine;

namespace Varwin
{
    public partial class LogicOfScene93 : SceneLogic
    {
		private IEnumerator MakeItems()
		{

			    IBlocklyLogger logger = BlocklyLogger.EnterScope("YcOrqpuNArUX@Khks@z!");
				logger.Log(":83_E{XNoQex@#3qT!H0");

				// There is no exit condition, so the loop only ends when the coroutine is stopped
				// from outside.
				while (true)
				{
				 // Real-time waiting ignores Time.timeScale, so checks keep running while the game
				 // is paused or slowed.
				 yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));

				logger.Log("SBE7%AzToFsh({+gG7;i");

				// Each block checks that both members of its pair are contained. It then snaps
				// them to set coordinates and activates a separate object.
				if(VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(32))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(47)))))
				{

				logger.Log("*Xyo.+$p)e}i_ZV1A|kJ");
				Collection.Get(32).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.69431, 2.140772, 101.6418));

				logger.Log("E_xEZOc_EVtLbP8wweH^");
				Collection.Get(47).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-46.12886, 2.13384, 109.5015));

				logger.Log(":qU_PgIkx.v-u)n-7LbD");
				Collection.Get(34).Activate();
				}

				logger.Log("y,kA)e%ObNcC5y$~=QbL");

				// Object 33 also appears in the third and fifth checks. If several match, the
				// later SetPosition wins: with 33, 46 and 40 all contained, 33 ends at y 2.348093
				// rather than 2.398401.
				if(VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(33))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(46)))))
				{

				logger.Log("P2o#aE/`u]q|,hNTjhe^");
				Collection.Get(33).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.72252, 2.398401, 103.467));

				logger.Log("wdDca[HX;~U3}hbZDU]v");
				Collection.Get(46).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-47.46452, 2.212826, 109.5312));

				logger.Log("jhbm:YExSe/H9?)3jr;R");
				Collection.Get(35).Activate();
				}

				logger.Log("$r:g2/6Ire^}H=b%8(M|");

				if(VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(33))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(40)))))
				{

				logger.Log("3Nck,aS8@G#e25-dz=ri");
				Collection.Get(33).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.72252, 2.348093, 103.467));

				logger.Log(".@W`=6`MXf8wb)}OqIEA");
				Collection.Get(40).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.54081, 2.398401, 99.8318));

				logger.Log("P(:w~$f+h4b0q*,dIZtl");
				Collection.Get(36).Activate();
				}

				logger.Log(";Zh~e]x@9N{hf#1f(du8");

				// This block places 40 at y 2.348093, overriding the y 2.398401 set by the
				// previous block when both fire in one tick.
				if(VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(40))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(48)))))
				{

				logger.Log("$!DhZS{wlB[lxi?kyTb]");
				Collection.Get(40).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.54081, 2.348093, 99.8318));

				logger.Log(".QB$+DzSJ):unvVY3OfA");
				Collection.Get(48).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-44.76663, 2.140772, 109.5044));

				logger.Log("L;oyL!0{KeDPe1eE{}qG");
				Collection.Get(37).Activate();
				}

				logger.Log("Y(c=yFT+T2f8,3/WRpX}");

				// Unlike the other blocks, this one activates nothing. It puts 32 and 33 back at
				// the same coordinates the first two blocks use.
				if(VCompare.NotEmpty(VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(32))) && VCompare.NotEmpty(Collection.Get(64).IsContainObject(Collection.Get(33)))))
				{

				logger.Log("Q?crB%e)6L7F,r~F?uJ^");
				Collection.Get(32).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.69431, 2.140772, 101.6418));

				logger.Log("@C9FjLL;MLo?OI7{Jx~!");
				Collection.Get(33).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.72252, 2.398401, 103.467));
				}
				}
		}

    }
}
