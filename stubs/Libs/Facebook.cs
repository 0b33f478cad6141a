// Stand-in for the Facebook sign-in SDK (Facebook.Unity): there is no sign-in here, so the player is never logged in; not the real SDK.
namespace Facebook.Unity {
	public static class FB {
		public static bool IsLoggedIn {
			get { return false; }
		}
	}
}
