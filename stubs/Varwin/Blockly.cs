// Stand-in for the Varwin runtime's helpers that code generated from logic blocks calls:
// BlocklyLogger, VCompare, VMath, VString, VList, DynamicCast and DynamicValueDictionary.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

namespace Varwin
{
    public interface IBlocklyLogger
    {
        void Log(string blockId);
    }

    // The editor's highlighting of the running blocks is the player's; this stand-in keeps no trace.
    public class BlocklyLogger : IBlocklyLogger
    {
        public static IBlocklyLogger EnterScope(string blockId) => new BlocklyLogger();

        public static void ExitScope(IBlocklyLogger logger) { }

        public void Log(string blockId) { }
    }

    public static class VCompare
    {
        public static bool NotEmpty(object value) => value is bool flag ? flag : value is string text ? text.Length > 0 : value != null;

        // Numbers are equal by value, whatever their types.
        public static new bool Equals(object a, object b) =>
            a is IConvertible && b is IConvertible && !(a is string) && !(b is string)
                ? Convert.ToDouble(a) == Convert.ToDouble(b)
                : object.Equals(a, b);

        public static bool NotEquals(object a, object b) => !Equals(a, b);
    }

    public static class VMath
    {
        public static System.Random Randomizer = new System.Random();

        public static dynamic Sum(dynamic a, dynamic b) => a + b;

        public static dynamic Subtraction(dynamic a, dynamic b) => a - b;

        public static int RandomInt(int from, int to) => Randomizer.Next(from, to + 1);
    }

    public static class VString
    {
        public static string Concat(params object[] values) => string.Concat(values);
    }

    public static class VList
    {
        public static dynamic GetItem(dynamic list, dynamic index, bool fromEnd)
        {
            var items = (IList) list;
            var i = Convert.ToInt32(index);
            return items[fromEnd ? items.Count - 1 - i : i];
        }
    }

    public static class DynamicCast
    {
        public static float ConvertToFloat(object value) => Convert.ToSingle(value);

        public static Vector3 ConvertToVector3(double x, double y, double z) => new Vector3((float) x, (float) y, (float) z);
    }

    public static class DynamicValueDictionary
    {
        // A value by its full name, such as "Namespace.Type.Member" or, for a nested type,
        // "Namespace.Outer.Inner.Member".
        public static dynamic Get(string fullName)
        {
            var dot = fullName.LastIndexOf('.');
            var typeName = fullName.Substring(0, dot);
            while (true)
            {
                var type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeName)).FirstOrDefault(found => found != null);
                if (type != null)
                    return Enum.Parse(type, fullName.Substring(dot + 1));
                if (!typeName.Contains('.'))
                    throw new ArgumentException($"No value is named {fullName}");
                typeName = ReplaceLast(typeName, '.', '+');
            }
        }

        private static string ReplaceLast(string text, char from, char to)
        {
            var index = text.LastIndexOf(from);
            return text.Substring(0, index) + to + text.Substring(index + 1);
        }
    }
}
