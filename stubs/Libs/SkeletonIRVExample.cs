// Stand-in for the SkeletonIRVExample helper's internet check: answers from Application.internetReachability; not the original helper.
using UnityEngine;

public class SkeletonIRVExample {
	public static bool HasInternet () {
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
