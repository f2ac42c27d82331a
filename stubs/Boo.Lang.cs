// Stand-in for Boo's runtime (Boo.Lang), which no package registry serves; not the real one: only the member that the scripts call.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>
		/// Boo's == on two objects: boxed numbers compare by value, whatever their types; anything else by Equals.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (lhs != null && rhs != null && lhs.GetType().IsPrimitive && rhs.GetType().IsPrimitive)
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}
	}
}
