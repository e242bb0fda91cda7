// Stand-in for the app store's in-app billing service: the store screen asks it to buy a coin pack
// by its product id. No purchase is ever paid here; only a test's own call may say otherwise.
namespace Billing
{
	public static class InAppBilling
	{
		static bool paid;

		/// <summary>For tests only: whether the next purchases come back paid.</summary>
		public static void SetPaid(bool value) { paid = value; }

		/// <summary>Buys the product; true when it was paid.</summary>
		public static bool Purchase(string productId) { return paid; }
	}
}
