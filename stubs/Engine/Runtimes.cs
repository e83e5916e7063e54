// Stand-in for the script runtime the scripts were translated from: UnityScript's
// UnityScript.Lang (its dynamic Array and parseInt).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public Array() { }

        // n empty slots.
        public Array(int n) { for (int i = 0; i < n; i++) items.Add(null); }

        public int length { get { return items.Count; } }

        public object this[int index] { get { return items[index]; } set { items[index] = value; } }

        public int Push(object value) { items.Add(value); return items.Count; }

        // A typed array of the same length; an empty slot gives the type's default value.
        public System.Array ToBuiltin(Type type)
        {
            System.Array result = System.Array.CreateInstance(type, items.Count);
            for (int i = 0; i < items.Count; i++)
                if (items[i] != null) result.SetValue(type.IsInstanceOfType(items[i]) ? items[i] : Convert.ChangeType(items[i], type, CultureInfo.InvariantCulture), i);
            return result;
        }
    }

    public class UnityBuiltins
    {
        // Reads the leading whole number of a string; 0 when there is none.
        public static int parseInt(string value)
        {
            string s = value.Trim();
            int end = 0;
            if (end < s.Length && (s[end] == '-' || s[end] == '+')) end++;
            while (end < s.Length && char.IsDigit(s[end])) end++;
            return int.TryParse(s.Substring(0, end), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int n) ? n : 0;
        }

        // Cut toward zero.
        public static int parseInt(float value) { return (int)value; }

        public static int parseInt(int value) { return value; }
    }
}
