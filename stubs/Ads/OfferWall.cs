// Stand-in for the ad service's offer wall, which the grand-offer popup asks for an offer that
// earns coins. It never has one.
namespace Ads
{
	public static class OfferWall
	{
		public static bool HasOffer() { return false; }
	}
}
