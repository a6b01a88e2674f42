// Stand-in for Boo's runtime (Boo.Lang.dll), which NuGet does not serve: only the string addition
// that the scripts call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
