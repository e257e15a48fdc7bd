// Stand-in for UnityScript.Lang, the runtime library of the engine's JavaScript-like language:
// its growable Array (built from an object[], indexed, cleared) and the length extension.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;
		public Array(object[] values) { items = new List<object>(values); }
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public int length => items.Count;
		public void Clear() => items.Clear();
	}

	public static class Extensions
	{
		public static int get_length(System.Array array) => array.Length;
	}
}
