using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using UnityEngine;
using Varwin;
		
namespace Varwin
{
    public partial class LogicOfScene93 : SceneLogic
    {
		/// <summary>
		/// Coroutine that checks Zhizni once per real-time second and otherwise never finishes;
		/// when Zhizni equals 0 it updates the panel on object 65, has object 57 speak, calls the
		/// death on object 25, then closes its logger scope and stops.
		/// </summary>
		public IEnumerator WatchLives()
		{
			var logger = BlocklyLogger.EnterScope("T~%7$-yoqcy:!9H*n.nl");
			logger.Log("Z#8yZjr`xTje{.-(L$jx");
			while(true)
			{
				// WaitForSecondsRealtime ignores Time.timeScale, so checking continues while the
				// scene is paused or slowed.
				yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
				logger.Log("3S0]:psCDC=jTtvCEn8K");
				if(VCompare.NotEmpty(VCompare.Equals(Zhizni.Value, 0)))
				{
					logger.Log("cp~~L5P1/D@2p1:q-)S~");
					Collection.Get(65).PanelText = VString.Concat("Жизни собаки:", Environment.NewLine, Zhizni.Value);
					logger.Log("M3=.A_jVB-qNQAeUXLN-");
					Collection.Get(57).VarwinBot_7da301c9_SayText("К сожалению собака погибла");
					logger.Log(".u:pIE}L|xVY/;]MQG{!");
					Collection.Get(25).RagdollHelper_0_Die();
					BlocklyLogger.ExitScope(logger);
					yield break;
				}
			}
			}
		/// <summary>
		/// Coroutine that lowers Obshchee_vremya by 1 each real-time second and shows it on object
		/// 60; a start value of 3 reaches 0 after three ticks.
		/// </summary>
		public IEnumerator Countdown()
		{
			var logger = BlocklyLogger.EnterScope("%A5hi+40IKLADV7$~Jix");
			logger.Log("LikBoD?.UF~UjTRgD5[{");
			while(true)
			{
				logger.Log("f.]!|g^lXMyroojG~/vi");
				yield return new WaitForSecondsRealtime(DynamicCast.ConvertToFloat(1));
				logger.Log("=7rN;A?JmvFlXsO)d0v|");
				Obshchee_vremya.Value = VMath.Sum(Obshchee_vremya.Value, -1);
				logger.Log("%imjnx-{%^Ach]n`^rrK");
				Collection.Get(60).SetTextBlockly(VString.Concat("Время:", Environment.NewLine, Obshchee_vremya.Value));
				logger.Log("J7sDN^!G*m(|DUb]E9,Z");
				// Only exact equality with 0 stops the loop, so a start value of 0 or below keeps
				// counting down.
				if(VCompare.NotEmpty(VCompare.Equals(Obshchee_vremya.Value, 0)))
				{
					logger.Log("94/d2(7(L$i?PzgFm:R[");
					// If WatchLives is running, it sees 0 on its next check and runs its own death
					// steps as well.
					Zhizni.Value = 0;
					logger.Log("_WlEj+h[0I!J2,bN.55m");
					Collection.Get(65).PanelText = VString.Concat("Жизни собаки:", Environment.NewLine, Zhizni.Value);
					logger.Log(",lOfeI`NBhWE(~mPrH??");
					Collection.Get(25).RagdollHelper_0_Die();
					logger.Log("~Z8r?T0@E@wtTXZl8;Pq");
					BlocklyLogger.ExitScope(logger);
					yield break;
				}
				// This extra frame makes each tick one second plus one frame.
				yield return null;
			}
			}
	}
}
