// Stand-ins for the two script runtimes that src/ calls: Boo.Lang.Hash, a hash table, and
// UnityScript.Lang.UnityRuntimeServices.GetEnumerator, which enumerates what it is given
// (a Transform's children).
using System.Collections;

namespace Boo.Lang {
	public class Hash : Hashtable { }
}

namespace UnityScript.Lang {
	public static class UnityRuntimeServices {
		public static IEnumerator GetEnumerator(object obj) { return ((IEnumerable)obj).GetEnumerator(); }
	}
}
