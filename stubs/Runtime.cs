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
