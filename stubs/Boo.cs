// Stand-in for the Boo runtime (Boo.Lang.Runtime.RuntimeServices), which no registry serves:
// only op_Addition, string plus any value, as the scripts use it.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition (string lhs, object rhs) { return lhs + rhs; }
	}
}
