// Stand-in for the runtimes of Unity's script converters (Boo and UnityScript): the two helpers that the
// converted scripts call, Boo.Lang.Runtime.RuntimeServices and UnityScript.Lang.Array, written for this
// project so that its scripts run on .NET; not the converters' code.
#nullable disable
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static string op_Addition(string lhs, string rhs) => lhs + rhs;

        /// <summary>Joins as text when either side is a string, else adds the numbers in the wider of their types.</summary>
        public static object op_Addition(object lhs, object rhs)
        {
            if (lhs is string || rhs is string) return string.Concat(lhs, rhs);
            if (lhs is double || rhs is double) return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) + Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            if (lhs is float || rhs is float) return Convert.ToSingle(lhs, CultureInfo.InvariantCulture) + Convert.ToSingle(rhs, CultureInfo.InvariantCulture);
            if (lhs is long || rhs is long) return Convert.ToInt64(lhs, CultureInfo.InvariantCulture) + Convert.ToInt64(rhs, CultureInfo.InvariantCulture);
            return Convert.ToInt32(lhs, CultureInfo.InvariantCulture) + Convert.ToInt32(rhs, CultureInfo.InvariantCulture);
        }

        /// <summary>Any boxed number as a float.</summary>
        public static float UnboxSingle(object value) => Convert.ToSingle(value, CultureInfo.InvariantCulture);
    }
}

namespace UnityScript.Lang
{
    /// <summary>A list of any values; writing at or past the end grows it.</summary>
    public class Array
    {
        readonly List<object> items = new List<object>();
        public int length => items.Count;
        public object this[int index]
        {
            get => items[index];
            set { while (items.Count <= index) items.Add(null); items[index] = value; }
        }
        public void RemoveAt(int index) => items.RemoveAt(index);
    }
}
