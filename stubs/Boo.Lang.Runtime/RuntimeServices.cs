// A small working replacement for Boo.Lang.Runtime.RuntimeServices, the runtime of the scripts
// that were decompiled from UnityScript (Boo.Lang is not served by NuGet): the two members the
// scripts call.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o) => o is IConvertible && !(o is bool) && !(o is string) && !(o is char);

		/// <summary>Loose equality: numbers by value, else the type's == operator, else Equals.</summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
			{
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			}
			object known = lhs ?? rhs;
			if (known == null)
			{
				return true;
			}
			MethodInfo op = known.GetType().GetMethod("op_Equality", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
			ParameterInfo[] types = op?.GetParameters();
			if (op != null && (lhs == null || types[0].ParameterType.IsInstanceOfType(lhs)) && (rhs == null || types[1].ParameterType.IsInstanceOfType(rhs)))
			{
				return (bool)op.Invoke(null, new[] { lhs, rhs });
			}
			return Equals(lhs, rhs);
		}

		/// <summary>Sets a property by name.</summary>
		public static void SetProperty(object target, string name, object value) =>
			target.GetType().GetProperty(name).SetValue(target, value);
	}
}
