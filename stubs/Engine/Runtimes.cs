// Stand-in for the script runtime the scripts were translated from: UnityScript's
// UnityScript.Lang (its dynamic Array and parseInt).
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    public class Array
    {
        readonly List<object> items = new List<object>();

        public Array() { }

        public int length { get { return items.Count; } }

        public object this[int index] { get { return items[index]; } set { items[index] = value; } }

        public int Push(object value) { items.Add(value); return items.Count; }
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
