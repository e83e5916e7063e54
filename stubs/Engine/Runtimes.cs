// Stand-in for the two script runtimes the scripts were translated from: UnityScript's
// UnityScript.Lang (its dynamic Array and parseInt) and Boo's Boo.Lang.Runtime.RuntimeServices
// (the conversions, comparisons and string joins the translated code calls).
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
                if (items[i] != null) result.SetValue(Boo.Lang.Runtime.RuntimeServices.Coerce(items[i], type), i);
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

namespace Boo.Lang.Runtime
{
    public class RuntimeServices
    {
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
        }

        public static int UnboxInt32(object value) { return Convert.ToInt32(value, CultureInfo.InvariantCulture); }

        public static float UnboxSingle(object value) { return Convert.ToSingle(value, CultureInfo.InvariantCulture); }

        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (value is string s) return s.Length > 0;
            if (IsNumber(value)) return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            return true;
        }

        // Numbers compare by value whatever their type; anything else by Equals.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs))
                return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
            return lhs.Equals(rhs);
        }

        public static bool op_Equality(System.Array lhs, System.Array rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (lhs.Length != rhs.Length) return false;
            for (int i = 0; i < lhs.Length; i++)
                if (!EqualityOperator(lhs.GetValue(i), rhs.GetValue(i))) return false;
            return true;
        }

        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }

        public static string op_Addition(string lhs, object rhs) { return lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture); }

        static bool IsNumber(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
