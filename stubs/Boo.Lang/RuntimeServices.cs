// Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which the scripts converted from
// UnityScript call; no registry serves it. Only the member that the game calls.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Unboxes any boxed number to an int; a missing value throws.</summary>
		public static int UnboxInt32(object value) => ((IConvertible)value).ToInt32(null);
	}
}
