/*
 * Loading overlay. On enable it plays a click and hides GameManage's effect children and the
 * canvas firework. Animation slides the disk in and drops each item in turn. beginAnimLoading also
 * repeats Animation and tweens a progress bar. Update rewrites the slider text every frame as a
 * blinking "Loading...", replacing the percentage that changeVals writes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadingAnimation : MonoBehaviour
{
  [SerializeField]
  private GameObject disk, slider, sliderText, levelScene;
  [SerializeField]
  private Text loadingTxt;
  [SerializeField]
  private List<GameObject> item = new List<GameObject>();
  public float timeLoad;
  public static GameObject gameObj;

  private void OnEnable()
  {
    SoundManager.instance.SoundButtonClick();

    // DISABLE FIREWORK & STAR PARTICLE WHEN CHANGE SCENE
    if (GameManage.instance)
    {
      // Hides GameManage's first ten children, so it needs at least ten.
      for (int i = 0; i < 10; i++)
      {
        GameManage.instance.transform.GetChild(i).gameObject.SetActive(false);
      }
    }
    GameObject _fw = GameObject.Find("Canvas/Firework");
    if (_fw)
    {
      _fw.SetActive(false);
    }

  }

  public void beginAnimLoading(string nameMethod, GameObject Object)
  {
    // Animation replays every 3 seconds, while the bar fills from 0 to 0.97 over timeLoad seconds.
    InvokeRepeating("Animation", 0, 3);
    animSlider(nameMethod, Object);
  }

  private void animSlider(string nameMethod, GameObject Object)
  {
    iTween.ValueTo(gameObject, iTween.Hash("from", 0, "to", 0.97f, "time", timeLoad, "onupdate", "changeVals", "onupdatetarget", this.gameObject));
  }

  void changeVals(float val)
  {
    slider.GetComponent<Image>().fillAmount = val;
    // A value of 0.5 shows "50%", and the cast truncates 0.979 to "97%".
    sliderText.GetComponent<Text>().text = ((int)(val * 100)).ToString() + "%";
  }

  private void Update()
  {
    loadingTxt = sliderText.GetComponent<Text>();
    loadingTxt.text = "Loading...";

    // PingPong moves alpha from 0 to 1 and back every 2 seconds.
    loadingTxt.color = new Color(loadingTxt.color.r, loadingTxt.color.g, loadingTxt.color.b, Mathf.PingPong(Time.time, 1));
  }


  public void Animation()
  {
    SoundManager.PlaySound(gameObject, "Music/loading_screen");

    transform.position = Vector3.zero;
    iTween.MoveFrom(disk, iTween.Hash("x", -1000, "time", .4f, "islocal", true));

    for (int i = 0; i < item.Count; i++)
    {
      // Item i drops from 600 units above after 0.5 + 0.2i seconds, so the third item starts at
      // 0.9 s.
      iTween.MoveFrom(item[i], iTween.Hash("y", 600, "islocal", true, "time", .4f, "delay", 0.5f + i * 0.2f, "oncomplete", "completeAnimation", "oncompletetarget", gameObject));
    }

  }

  private void completeAnimation()
  {

  }
}
