// Stand-in for the objects of Varwin's library that scene 93 uses: the player, the bot, a text,
// a panel and a zone. They keep what the logic sets on them for the host to show. A zone's trigger
// is the player's physics: the host reports an object that enters it with Enter.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Varwin.Types.Player_02ee52372e1f4808989462dffbeee1a2
{
    public class Player : Varwin.Public.VarwinObject
    {
        public enum Gravity
        {
            GravityOn,
            GravityOff
        }
    }

    public class PlayerWrapper : Wrapper
    {
        public PlayerWrapper(GameObject gameObject) : base(gameObject) { }

        public Player.Gravity GravitySetter { get; set; }
    }
}

namespace Varwin.Types
{
    public class VarwinBotWrapper : Wrapper
    {
        public readonly List<string> Said = new List<string>();

        public VarwinBotWrapper(GameObject gameObject) : base(gameObject) { }

        public void VarwinBot_7da301c9_SayText(string text) => Said.Add(text);
    }

    public class TextWrapper : Wrapper
    {
        public TextWrapper(GameObject gameObject) : base(gameObject) { }

        public string Text { get; private set; } = string.Empty;

        public void SetTextBlockly(object text) => Text = Convert.ToString(text);
    }

    public class PanelWrapper : Wrapper
    {
        public PanelWrapper(GameObject gameObject) : base(gameObject) { }

        public string PanelText { get; set; } = string.Empty;
    }

    public class ZoneWrapper : Wrapper
    {
        public Vector3 Size = Vector3.one;

        public ZoneWrapper(GameObject gameObject) : base(gameObject) { }

        public event ObjectEnteredHandler Zone_0_ObjectEntered;

        public bool IsContainObject(Wrapper target)
        {
            var offset = target.GetGameObject().transform.position - GetGameObject().transform.position;
            return Math.Abs(offset.x) <= Size.x / 2 && Math.Abs(offset.y) <= Size.y / 2 && Math.Abs(offset.z) <= Size.z / 2;
        }

        public void Enter(Wrapper target)
        {
            target.GetGameObject().transform.position = GetGameObject().transform.position;
            Zone_0_ObjectEntered?.Invoke(target, this);
        }

        public delegate void ObjectEnteredHandler(Wrapper target, Wrapper sender);
    }
}
