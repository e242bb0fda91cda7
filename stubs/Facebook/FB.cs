// Stand-in for the Facebook sign-in service that FaceBookLoginmanager signs the player in with.
// The service cannot be reached: nobody is ever signed in, and every sign-in is refused.
namespace Facebook
{
	public static class FB
	{
		public static bool IsLoggedIn { get { return false; } }

		public static void Init() { }

		/// <summary>Asks the player to sign in; answers whether it worked (never).</summary>
		public static bool Login() { return false; }
	}
}
