/*
 * Runs a scene from text commands. Main builds the scene and prints its whole state. Then, for
 * each non-blank input line, it echoes the line, splits it into words, lets Play carry it out and
 * prints only the state entries that differ from the previous report. Play turns the words into a
 * zone entry, a collision, a run of frames or a reflective call through Call and Parse. When
 * frames reload the scene, Main clears the baseline so the next report prints everything again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Varwin;
using Varwin.Core.Behaviours.ConstructorLib;
using Varwin.Public;
using Varwin.Types;
using Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2;

namespace Example
{
    // Plays scene 93 with the player's actions read from standard input, one a line:
    //   put <object> <zone> | collide <a> <b> | wait <seconds> | call <object> <member> [values]
    // and prints what changed after each. An optional argument seeds the scene's random choice.
    public static class Program
    {
        private static Scene93 _scene;
        private static int _loadsDone;

        public static void Main(string[] args)
        {
            // A first argument must be an integer such as 42, which seeds a System.Random put into
            // VMath.Randomizer before the scene is built. int.Parse throws on anything else,
            // outside the loop's catch.
            if (args.Length > 0)
                VMath.Randomizer = new System.Random(int.Parse(args[0]));
            _scene = new Scene93();
            var state = Report(new Dictionary<string, string>());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                Console.WriteLine($"> {line}");
                try
                {
                    // A word is a run without spaces or a double-quoted run, with the quotes
                    // stripped. For example, call 25 Talkable_0_SayText "Good dog" Hi gives call,
                    // 25, Talkable_0_SayText, Good dog and Hi.
                    if (Play(Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(match => match.Value.Trim('"')).ToArray()))
                        state = new Dictionary<string, string>();
                }
                catch (Exception exception)
                {
                    Console.WriteLine($"  cannot do that: {exception.Message}");
                }
                state = Report(state);
            }
        }

        // Carries out one action; true when the scene was loaded anew meanwhile.
        private static bool Play(string[] words)
        {
            var objects = _scene.Objects;
            switch (words[0])
            {
                case "put" when words.Length == 3:
                    ((ZoneWrapper) objects[int.Parse(words[2])]).Enter(objects[int.Parse(words[1])]);
                    return false;
                case "collide" when words.Length == 3:
                    CollisionDispatcher.CollisionStart(objects[int.Parse(words[1])], objects[int.Parse(words[2])]);
                    return false;
                case "wait" when words.Length == 2:
                    var loaded = false;
                    // Each frame advances Time.time by 1/64 s, so wait 0.5 runs 32 frames, and
                    // zero or a negative time runs none. The invariant culture makes 0.5 parse the
                    // same in every locale.
                    for (var end = Time.time + float.Parse(words[1], CultureInfo.InvariantCulture); Time.time < end;)
                    {
                        Frames.Step();
                        // Each frame handles at most one new entry of Scene.Loads: it is printed
                        // and Scene93 is rebuilt. The rebuild resets the frame driver, so the old
                        // objects stop updating.
                        if (Scene.Loads.Count > _loadsDone)
                        {
                            Console.WriteLine($"  scene loaded: {Scene.Loads[_loadsDone++]}");
                            _scene = new Scene93();
                            loaded = true;
                        }
                    }
                    return loaded;
                case "call" when words.Length >= 3:
                    Call(objects[int.Parse(words[1])], words[2], words.Skip(3).ToArray());
                    return false;
                default:
                    throw new FormatException("expected put <object> <zone>, collide <a> <b>, wait <seconds> or call <object> <member> [values]");
            }
        }

        // Calls the wrapper's method of that name, or sets its property, as a logic block does.
        private static void Call(Wrapper wrapper, string member, string[] values)
        {
            // Picks the first public method with this name and as many parameters as values given;
            // a property is tried only when none matches.
            var method = wrapper.GetType().GetMethods().FirstOrDefault(m => m.Name == member && m.GetParameters().Length == values.Length);
            if (method != null)
            {
                var parameters = method.GetParameters();
                // DoNotWrapExceptions lets the method's own exception, not a
                // TargetInvocationException, reach Main's catch.
                method.Invoke(wrapper, BindingFlags.DoNotWrapExceptions, null, values.Select((value, i) => Parse(value, parameters[i].ParameterType)).ToArray(), null);
                return;
            }

            var property = wrapper.GetType().GetProperty(member);
            if (property == null || values.Length != 1)
                throw new MissingMemberException($"{wrapper.GetType().Name} has no {member} that takes {values.Length} value(s)");
            property.SetValue(wrapper, Parse(values[0], property.PropertyType));
        }

        /// <summary>
        /// Enums parse by member name; other types go through Convert.ChangeType with the invariant
        /// culture, so 2.5 becomes a float and true a bool. A type that a string cannot convert to
        /// throws.
        /// </summary>
        private static object Parse(string value, Type type) =>
            type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture);

        /// <summary>
        /// Prints each entry that is new or whose text changed; entries that have disappeared print
        /// nothing. The full current state becomes the next baseline.
        /// </summary>
        private static Dictionary<string, string> Report(Dictionary<string, string> before)
        {
            var now = State();
            foreach (var pair in now.Where(pair => !before.TryGetValue(pair.Key, out var old) || old != pair.Value))
                Console.WriteLine($"  {pair.Key}: {pair.Value}");
            return now;
        }

        private static Dictionary<string, string> State()
        {
            var state = new Dictionary<string, string>();
            // Only objects made by Scene93.Item carry MotionBehaviour, so only those ids get a
            // shown or hidden line.
            foreach (var pair in _scene.Objects.Where(pair => pair.Value.GetBehaviour<MotionBehaviour>() != null))
                state[$"object {pair.Key}"] = pair.Value.GetGameObject().activeSelf ? "shown" : "hidden";
            var bot = (VarwinBotWrapper) _scene.Objects[57];
            for (var i = 0; i < bot.Said.Count; i++)
                state[$"bot says #{i + 1}"] = bot.Said[i];
            state["text 53"] = ((TextWrapper) _scene.Objects[53]).Text;
            state["text 60"] = ((TextWrapper) _scene.Objects[60]).Text;
            state["panel 65"] = ((PanelWrapper) _scene.Objects[65]).PanelText;
            state["player gravity"] = ((PlayerWrapper) _scene.Objects[2]).GravitySetter.ToString();

            var dog = _scene.Dog;
            state["dog"] = dog.RagdollHelper_0.GetComponent<Animator>().enabled ? "awake" : "asleep";
            var audio = dog.Audioble_0.GetComponent<AudioSource>();
            state["dog sound"] = audio.isPlaying ? $"{audio.clip.name}{(audio.loop ? ", looped" : "")}" : "silent";
            var talkable = dog.Talkable_0;
            state["dog bubble"] = talkable.bubble.gameObject.activeSelf ? $"[{talkable.headerText.text}] {talkable.messageText.text}" : "hidden";
            // Newlines become spaces so each entry prints on one line; the keys are copied first
            // because the loop rewrites values.
            foreach (var key in state.Keys.ToList())
                state[key] = state[key].Replace(Environment.NewLine, " ");
            return state;
        }
    }
}
