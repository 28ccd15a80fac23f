// Stand-in for the Boo script runtime's hash table, Boo.Lang.Hash, that src/ calls.
using System.Collections;

namespace Boo.Lang {
	public class Hash : Hashtable { }
}
