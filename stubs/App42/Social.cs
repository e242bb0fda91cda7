// Stand-in for the App42 cloud SDK and the game's server: the social answer type FBCallBack casts to, and the namespaces the game imports without using.
namespace com.shephertz.app42.paas.sdk.csharp.social
{
	public class Social
	{
	}
}

namespace com.shephertz.app42.paas.sdk.csharp.game
{
	// The game imports this namespace but uses nothing from it; a type makes the namespace exist.
	internal static class Nothing
	{
	}
}
