/*
 * A behaviour whose Start and Update are empty, so it has no effect.
 */
using UnityEngine;
public class IOSNotificationManager : MonoBehaviour
{

	void Start ()
	{
	}


	void Update () {
		
	}
}
