// Stand-in for the Boo language runtime (Boo.Lang.Runtime, not served by NuGet): string addition only.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
	}
}
