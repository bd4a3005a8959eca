// Stand-in for UnityScript's growable Array (UnityScript.Lang.Array); no registry serves it. Only
// the members that the game calls.
using System.Collections;

namespace UnityScript.Lang
{
	public class Array : ArrayList
	{
		public Array(params object[] items) : base(items) { }
		public int length => Count;
	}
}
