// Stand-in for the Boo runtime (Boo.Lang.Runtime), which no registry serves: only the one call the scripts make.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, int rhs)
		{
			return lhs + rhs;
		}
	}
}
