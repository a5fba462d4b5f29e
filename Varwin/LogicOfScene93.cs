/*
 * Keeps scene state in seven LogicVariable fields and runs a handler that resets two scene
 * objects, lowers a counter and has a bot speak. CollisionHandler1 moves objects 32 and 46 to
 * fixed coordinates, subtracts one from Zhizni, and shows the new value on object 53. It then
 * picks a bot line for the values 2, 1 or 0. The value-change handlers are enumerators that yield
 * once without acting. Each step of the handler is logged inside a BlocklyLogger scope that is
 * opened first and closed just before its yield.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Varwin;
using Varwin.Alerts;
using Varwin.Core.Behaviours;
using Varwin.Core.Behaviours.ConstructorLib;
using UnityEngine;
using Varwin.Public;
using Object = UnityEngine.Object;

namespace Varwin
{
        public partial class LogicOfScene93 : SceneLogic
        {
            #region Variables
        
            /// <summary>
            /// These fields are shared by the handlers, but Zhizni is the only one that
            /// CollisionHandler1 reads or writes.
            /// </summary>
            private LogicVariable Obshchee_vremya;
            private LogicVariable Zhizni;
            private LogicVariable Zadanie_malchik;
            private LogicVariable Lekarstvo_2;
            private LogicVariable Random;
            private LogicVariable Lekarstvo;
            private LogicVariable Zadanie;
            
            #endregion
    
            #region Event Handlers
        
            /// <summary>
            /// Each OnValueChanged handler ignores oldValue and newValue and yields true once, so a
            /// change to its variable has no effect here.
            /// </summary>
            private IEnumerator OnValueChanged__Obshchee_vremya(object oldValue, object newValue)
            {
        
                yield return true;
            }
            
            private IEnumerator OnValueChanged__Zhizni(object oldValue, object newValue)
            {
        
                yield return true;
            }
            
            private IEnumerator OnValueChanged__Zadanie_malchik(object oldValue, object newValue)
            {
        
                yield return true;
            }
            
            private IEnumerator OnValueChanged__Lekarstvo_2(object oldValue, object newValue)
            {
        
                yield return true;
            }
            
            private IEnumerator OnValueChanged__Random(object oldValue, object newValue)
            {
        
                yield return true;
            }
            
            private IEnumerator OnValueChanged__Lekarstvo(object oldValue, object newValue)
            {
        
                yield return true;
            }
            
            private IEnumerator OnValueChanged__Zadanie(object oldValue, object newValue)
            {
        
                yield return true;
            }
    
            #endregion
    
            #region Functions
        
            /// <summary>
            /// first and second are never read, so the same steps run for any pair passed in.
            /// </summary>
            private IEnumerator CollisionHandler1(object first, object second)
            {
				// The Log calls between this scope and ExitScope mark each step of the handler in
				// order.
				IBlocklyLogger __blocklyLogger = BlocklyLogger.EnterScope("znBCUOa|u=z+U)pgIu1a");
                __blocklyLogger.Log("Ze-z5P.WUV^{?mOhdwX;");
                __blocklyLogger.Log("N`JT5egK]/X]=PQMlUD*");
                // Objects 32 and 46 are moved to fixed positions built from three literal numbers
                // by DynamicCast.ConvertToVector3.
                Collection.Get(32).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-49.69431, 2.140772, 101.6418));
                __blocklyLogger.Log("?2XwS#r?jbVP{,FWQkUy");
                Collection.Get(46).GetBehaviour<MotionBehaviour>().SetPosition(DynamicCast.ConvertToVector3(-47.46452, 2.212826, 109.5312));
                __blocklyLogger.Log("bMkfZjsp]xe!Q)|,g}QT");
                // The value drops by one on every call with no lower bound: 3 becomes 2, and 0
                // becomes -1.
                Zhizni.Value = VMath.Subtraction(Zhizni.Value, 1);
                __blocklyLogger.Log("d(})q4ZIlrlt4e_6F)Yl");
                // Object 53 is updated right after the subtraction, so it shows the new value even
                // when no branch below matches.
                Collection.Get(53).SetTextBlockly(Zhizni.Value);
                __blocklyLogger.Log(";[_%5)H0`tMApG9v$j.W");
                // The three checks are separate ifs, but a single value matches at most one of 2,
                // 1 or 0. For example, 3 drops to 2 and only this branch runs. Values above 2 or
                // below 0 produce no bot line.
                if (VCompare.NotEmpty(VCompare.Equals(Zhizni.Value, 2))) {
                    __blocklyLogger.Log(":E_O?vplVV*36uIppk-L");
                    Collection.Get(57).VarwinBot_7da301c9_SayText("Ты дал собаке не правильное лекарство, ей стало хуже");
                    __blocklyLogger.Log("g?zzy{`EYC/DF]{LWi4S");
                    // Each branch writes the same unchanged value to object 53 again.
                    Collection.Get(53).SetTextBlockly(Zhizni.Value);
                }
                __blocklyLogger.Log("Z2tJ@9iC*P_x5VM+RBd?");
                if (VCompare.NotEmpty(VCompare.Equals(Zhizni.Value, 1))) {
                    __blocklyLogger.Log("/Xlw%2i[jw1zmwNPVs~!");
                    Collection.Get(57).VarwinBot_7da301c9_SayText("Если ты еще раз ошибешься она погибнет");
                    __blocklyLogger.Log("-$Hjw}H1Ij~e9YnI$]ad");
                    Collection.Get(53).SetTextBlockly(Zhizni.Value);
                }
                __blocklyLogger.Log("?b]-N$(}~~q)La#{qO^r");
                if (VCompare.NotEmpty(VCompare.Equals(Zhizni.Value, 0))) {
                    __blocklyLogger.Log("!TibKB=)LLVP|8(Y|xV7");
                    Collection.Get(57).VarwinBot_7da301c9_SayText("К сожалению собака погибла");
                    __blocklyLogger.Log(".9c!g`~g?=k^h.b9eatZ");
                    Collection.Get(53).SetTextBlockly(Zhizni.Value);
                }
				// The scope is closed before the single yield, so all the work finishes in one
				// enumeration step.
				BlocklyLogger.ExitScope(__blocklyLogger);
                yield return true;
            }
    
            #endregion
        }
    }
