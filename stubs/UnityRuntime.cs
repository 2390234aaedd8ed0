// Stand-ins for the UnityScript runtime that the decompiled scripts call: Boo.Lang's
// RuntimeServices and UnityScript's UnityRuntimeServices (neither is served by NuGet).
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType) => toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		public static string op_Addition(string left, object right) => left + right;
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object enumerable) => ((IEnumerable)enumerable).GetEnumerator();

		// Writes a changed value type back into the collection; the scripts hand in reference types only.
		public static void Update(IEnumerator enumerator, object current) { }
	}
}
