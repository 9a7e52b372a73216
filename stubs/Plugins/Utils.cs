// Stand-in for the Prime31 Utils helper: logObject prints an object on one line.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		/// <summary>
		/// Prints the object: a list item by item, an object as its public fields.
		/// </summary>
		public static void logObject(object obj)
		{
			Debug.Log(describe(obj));
		}

		static string describe(object obj)
		{
			if (obj == null) {
				return "null";
			}
			if (obj is string || obj is System.Enum || obj.GetType().IsPrimitive) {
				return obj.ToString();
			}
			List<string> parts = new List<string>();
			if (obj is IEnumerable) {
				foreach (object item in (IEnumerable)obj) {
					parts.Add(describe(item));
				}
				return "[" + string.Join(", ", parts) + "]";
			}
			foreach (FieldInfo field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				parts.Add(field.Name + ": " + describe(field.GetValue(obj)));
			}
			return "{" + string.Join(", ", parts) + "}";
		}
	}
}
