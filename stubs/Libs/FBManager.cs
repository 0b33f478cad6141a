// Stand-in for the GS.FBManager score poster (a helper over the Facebook sign-in SDK): never logged in, so it posts nothing; not the original helper.
using UnityEngine;

namespace GS {
	public class FBManager : MonoBehaviour {
		// Posting needs a signed-in player (Facebook.Unity.FB.IsLoggedIn), which never happens here.
		public void PostScore () {
		}
	}
}
