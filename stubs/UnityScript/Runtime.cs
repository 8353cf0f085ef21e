// Stand-in for the Boo and UnityScript runtime that Unity ships with its UnityScript compiler
// (Boo.Lang, Boo.Lang.Runtime, UnityScript.Lang): only the members the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace Boo.Lang
{
	internal static class Namespace { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(string)) return value.ToString();
			return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
		}

		// UnityScript's ==: numbers compare by value, anything else as Equals does.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs == null || rhs == null) return lhs == rhs;
			if (lhs is IConvertible && rhs is IConvertible && !(lhs is string) && !(rhs is string))
				return Convert.ToDouble(lhs, CultureInfo.InvariantCulture) == Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			return lhs.Equals(rhs);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
	}
}

namespace UnityScript.Lang
{
	// UnityScript's growable Array.
	public class Array : IEnumerable
	{
		private readonly List<object> items = new List<object>();

		public Array() { }
		public Array(params object[] values) { items.AddRange(values); }

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
		}

		public int Push(object value) { items.Add(value); return items.Count; }

		public object Shift()
		{
			if (items.Count == 0) return null;
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public string Join(string separator) { return string.Join(separator, items); }

		public System.Array ToBuiltin(Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class UnityBuiltins
	{
		// JavaScript's parseInt: leading blanks, a sign and the digits that follow; NaN (0 here) if none.
		public static int parseInt(string text)
		{
			double value = LeadingNumber(text, false);
			return double.IsNaN(value) ? 0 : (int)value;
		}

		// JavaScript's parseFloat: the longest leading decimal number.
		public static float parseFloat(string text)
		{
			return (float)LeadingNumber(text, true);
		}

		private static double LeadingNumber(string text, bool allowFraction)
		{
			if (text == null) return double.NaN;
			string s = text.TrimStart();
			int end = 0;
			if (end < s.Length && (s[end] == '-' || s[end] == '+')) end++;
			int digitsStart = end;
			while (end < s.Length && char.IsDigit(s[end])) end++;
			// An exponent is not read: "1e5" stops after the 1 and gives 1, where JavaScript's
			// parseFloat gives 100000.
			if (allowFraction && end < s.Length && s[end] == '.')
			{
				end++;
				while (end < s.Length && char.IsDigit(s[end])) end++;
			}
			double value;
			if (end == digitsStart || !double.TryParse(s.Substring(0, end), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				return double.NaN;
			return value;
		}
	}
}
