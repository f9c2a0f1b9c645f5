// A stand-in for the Boo runtime, which NuGet does not serve: only what the scripts call.
using System.Collections;

namespace Boo.Lang
{
	public class Hash : Hashtable
	{
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right)
		{
			return left + right;
		}
	}
}
