// Stand-in for UnityScript's Array (UnityScript.Lang.Array), which no registry serves:
// a list of objects that grows when set past its end, as the scripts use it.
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang {
	public class Array : IEnumerable {
		List<object> items = new List<object>();

		public Array(params object[] items) {
			this.items.AddRange(items);
		}

		public static implicit operator Array(System.Array builtin) {
			Array array = new Array();
			foreach (object item in builtin) array.Push(item);
			return array;
		}

		public int length => items.Count;

		public object this[int index] {
			get { return items[index]; }
			set {
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void Push(object item) {
			items.Add(item);
		}

		public Array Sort() {
			items.Sort(Comparer.Default.Compare);
			return this;
		}

		public Array Reverse() {
			items.Reverse();
			return this;
		}

		public IEnumerator GetEnumerator() => items.GetEnumerator();
	}
}
