using UnityEngine;

public class missionBtnController : MonoBehaviour {
	public GameObject misson;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void missonClick()
	{
		misson.SetActive (true);
	}
	public void ClosePopup()
	{
		// Estimated time lets the shrink run while timeScale is zero. The popup is deactivated
		// only after the 0.2 s tween ends.
		LeanTween.scale (misson, Vector3.zero, 0.2f).setUseEstimatedTime (true).setEase(LeanTweenType.easeInBack).setOnComplete(()=> {
			misson.SetActive(false);
		});
	}
}
