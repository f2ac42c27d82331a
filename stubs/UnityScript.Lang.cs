// Stand-in for UnityScript's runtime library, not the real one: only the namespace that the scripts' using lines name.
namespace UnityScript.Lang
{
	// A namespace with no type in it is not written to the assembly, so the using lines need one.
	internal static class UnityBuiltins
	{
	}
}
