/*
 * Builds one scene's objects under fixed integer ids, hands them all to a LogicOfScene93 component
 * and steps two frames so that component starts. The constructor first resets the frame driver, so
 * building a new Scene93 stops everything the previous one registered. Objects made through Item
 * also get a MotionBehaviour, which Program uses to choose the objects it reports as shown or
 * hidden. The player, dog, texts, bot, panel and zones are made through Build directly and get
 * none.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using Varwin.Types;
using Varwin.Types.DENGUEVirus_0f0ad3a494b34f1c8d30c2d8ecb43668;
using Varwin.Types.Flowers_b595c063c2264e8497b4cdc4a981eda2;
using Varwin.Types.Flowers_d24008525a6942eeb9c62ed689ddfa23;
using Varwin.Types.Path1_e01dc2186a7f4a3ba93dbd0a0ba8fb64;
using Varwin.Types.Path2_629033e90b764f94b2f8b00a2f741da2;
using Varwin.Types.PicnicTable_0481e38da9eb47af911ef3a1914b0bc2;
using Varwin.Types.Planter_e3ce65ee285341b69aad052ed7578ad8;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;
using Varwin.Types.PropFruitBowl_a40c0bc264c64f73a94d782f263853ad;
using Varwin.Types.PropTurkey02_05ac1278cd824cc88ed021caa0900985;
using Varwin.Types.SMBldCastleTowerTop01_ea2cd15a85f14606a41e8af3d8d8abf2;
using Varwin.Types.SmallMineral_23ced407e6be46d5a6e48e8e19c7339a;
using Varwin.Types.Sun_ded58b0a909a4321a13ea0c61927ee91;

namespace Example
{
    // Scene 93 as the Varwin player loads it: its objects under the ids that the logic uses, and
    // LogicOfScene93 run on them. Building it unloads the scene built before.
    public class Scene93
    {
        public readonly Dictionary<int, Wrapper> Objects = new Dictionary<int, Wrapper>();
        public readonly LogicOfScene93 Logic;

        public Scene93()
        {
            // The reset has to come first. Each component added to an active object registers with
            // the frame driver as it is added, so a later reset would drop this scene's own
            // components.
            Frames.Reset();

            // Arguments are the id, the wrapper factory, the component type to add and the world
            // position x, y, z.
            Item(32, o => new PlanterWrapper(o), typeof(VarwinObject), -49.69431f, 2.140772f, 101.6418f);
            Item(33, o => new Path2Wrapper(o), typeof(VarwinObject), -49.72252f, 2.398401f, 103.467f);
            Item(34, o => new PropTurkey02Wrapper(o), typeof(VarwinObject), -42.70514f, 2.458229f, 103.1273f);
            Item(35, o => new Path1Wrapper(o), typeof(VarwinObject), -42.6732f, 2.431575f, 101.8607f);
            Item(36, o => new PicnicTableWrapper(o), typeof(VarwinObject), -42.62783f, 2.411114f, 100.8234f);
            Item(37, o => new SMBldCastleTowerTop01Wrapper(o), typeof(VarwinObject), -42.5668f, 2.4174f, 99.54997f);
            Item(40, o => new SunWrapper(o), typeof(VarwinObject), -49.54081f, 2.398401f, 99.8318f);
            Item(46, o => new PropFruitBowlWrapper(o), typeof(VarwinObject), -47.46452f, 2.212826f, 109.5312f);
            Item(47, o => new FlowersWrapper(o), typeof(Flowers), -46.12886f, 2.13384f, 109.5015f);
            Item(48, o => new DENGUEVirusWrapper(o), typeof(VarwinObject), -44.76663f, 2.140772f, 109.5044f);
            Item(54, o => new SmallMineralWrapper(o), typeof(SmallMineral), -44.5f, 2.4f, 101.5f);
            Item(55, o => new SmallMineralWrapper(o), typeof(SmallMineral), -44.5f, 2.4f, 100.5f);
            Item(56, o => new FlowersWrapper(o), typeof(Flowers), -44.5f, 2.4f, 99.5f);

            var player = Build(typeof(Player), -44, 1.7f, 96);
            // The object is active, so Camera's Awake runs at once and makes this camera
            // Camera.main.
            player.AddComponent<Camera>();
            Objects[2] = new PlayerWrapper(player);
            Objects[25] = new DogWrapper(DogWrapper.Build(new Vector3(-40, 0.5f, 96)));
            Objects[53] = new TextWrapper(Build(typeof(VarwinObject), -41, 2, 98));
            Objects[60] = new TextWrapper(Build(typeof(VarwinObject), -41, 2.5f, 98));
            Objects[57] = new VarwinBotWrapper(Build(typeof(VarwinObject), -42, 0, 95));
            Objects[65] = new PanelWrapper(Build(typeof(VarwinObject), -41, 3, 98));
            // Size is set after the wrapper is constructed. 58 and 64 are the only zones, so they
            // are the only ids Program's put accepts as a zone.
            Objects[58] = new ZoneWrapper(Build(typeof(VarwinObject), -40, 1, 94)) { Size = new Vector3(2, 2, 2) };
            Objects[64] = new ZoneWrapper(Build(typeof(VarwinObject), -46, 2.3f, 104)) { Size = new Vector3(1.5f, 1, 1.5f) };

            // The component's Awake runs here, before the loop below fills Collection; its Start
            // waits for the first Step, by which time every object is in Collection.
            Logic = new GameObject("Scene logic").AddComponent<LogicOfScene93>();
            foreach (var pair in Objects)
                Logic.Collection.Add(pair.Key, pair.Value);

            // PrepareScene runs over the first frame; Events and Setup follow in the second.
            Frames.Step();
            Frames.Step();
        }

        public DogWrapper Dog => (DogWrapper) Objects[25];

        /// <summary>
        /// The type component is added before MotionBehaviour, and wrap runs last so the wrapper is
        /// built on an object that already has both.
        /// </summary>
        private void Item(int id, Func<GameObject, Wrapper> wrap, Type objectType, float x, float y, float z)
        {
            var item = Build(objectType, x, y, z);
            item.AddComponent<MotionBehaviour>();
            Objects[id] = wrap(item);
        }

        /// <summary>
        /// New objects start active, so each AddComponent here runs the component's Awake at once,
        /// unlike DogWrapper.Build, which waits until assembly ends.
        /// </summary>
        private static GameObject Build(Type objectType, float x, float y, float z)
        {
            var gameObject = new GameObject(objectType.Name);
            gameObject.transform.position = new Vector3(x, y, z);
            gameObject.AddComponent<VarwinObjectDescriptor>();
            gameObject.AddComponent(objectType);
            return gameObject;
        }
    }
}
