/*
 * Animates an order sprite flying to _target. OnEnable picks the sprite from idFood and the level
 * band (71 and up, 31 to 70, below 31), using that food's current upgrade rank. Start wraps the
 * object in a new "Parent" object, moves the wrapper to the target over 0.5 s while the child hops
 * up and back, and destroys the wrapper when the move ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveOrder : MonoBehaviour
{
  public Transform _target;
  public int idFood;

  private void OnEnable()
  {
    // In restaurants 2 and 3, ids 1 to 6 are burrito frames, 7 to 11 are taco frames and 13 is
    // nacho, and id 12 only changes at 71 and up. Below 31, ids 1 to 5 are burgers, 7 is hotdog, 8
    // is soda and 9 is fried. Any other case keeps the prefab sprite.
    switch (idFood)
    {
      case 1:
      case 2:
      case 3:
      case 4:
      case 5:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/burrito_1  
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_" + idFood);
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/burrito_1
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_" + idFood);
        }
        else
        {
          // The burger number is idFood + 1, so id 1 loads burger2 and id 5 loads burger6.
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.BurgerUp + "/burger" + (idFood + 1));
        }

        break;
      // Burrito frame 6 has no branch below level 31, so there the sprite stays as it is.
      case 6:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/burrito_1  
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.BurritoUp2 + "/burrito_" + idFood);
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/burrito_1
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.BurritoUp + "/burrito_" + idFood);
        }
        else
        {
        }

        break;
      // Ids 7 to 11 map to taco_1 to taco_5 in both later restaurants.
      case 7:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/taco_1
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_1");
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/taco_1
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_1");
        }
        else
        {
          // Only id 7 reaches this line, so the path ends in "hd7".
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.HotdogUp + "/hd" + idFood);
        }
        break;
      case 8:

        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/taco_2
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_2");
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/taco_2
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_2");
        }
        else
        {
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.SodaUp + "/soda");
        }
        break;
      case 9:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/taco_3
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_3");
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/taco_3
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_3");
        }
        else
        {
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Upgrade/Up" + GameSetting.FriedUp + "/fried");
        }
        break;
      case 10:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/taco_4
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_4");
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/taco_4
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_4");
        }
        else
        {

        }
        break;
      case 11:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/taco_5
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.TacoUp2 + "/taco_5");
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/taco_5
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.TacoUp + "/taco_5");
        }
        else
        {

        }
        break;
      case 12:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/soda
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/soda");
        }
        // Below level 71 the soda keeps its prefab sprite.
        break;
      //nacho
      case 13:
        if (GameSetting.Num_Levels >= 71)
        {
          //Restaurant3/Up1/nacho
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant3/Up" + GameSetting.NachoUp2 + "/nacho");
        }
        else if (GameSetting.Num_Levels >= 31)
        {
          //Restaurant2/Up1/nacho
          gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("Restaurant2/Up" + GameSetting.NachoUp + "/nacho");
        }
        else
        {

        }
        break;
    }
  }

  void Start()
  {
    // The wrapper carries the straight move in world space, and the child's own local tweens add
    // the hop on top of it.
    GameObject _parent = new GameObject("Parent");
    _parent.transform.SetParent(transform.parent);
    _parent.transform.position = transform.position;
    transform.SetParent(_parent.transform);
    // As the first sibling, the wrapper is drawn behind its siblings during the tutorial.
    if (TutorialController.isTutorial)
      _parent.transform.SetSiblingIndex(0);

    float _delayTime = 0.5f;
    // onComplete fires on this object when the 0.5 s move ends.
    iTween.MoveTo(_parent, iTween.Hash("position", _target.transform.position, "islocal", false, "time", _delayTime, "easetype", iTween.EaseType.linear, "oncomplete", "onComplete", "oncompletetarget", gameObject));
    // The child rises 0.3 units in the first 0.25 s, then the next tween waits 0.25 s and eases
    // its local y back to 0.
    iTween.MoveBy(gameObject, iTween.Hash("y", 0.3f, "time", _delayTime / 2, "easetype", iTween.EaseType.easeOutQuart));
    iTween.MoveTo(gameObject, iTween.Hash("y", 0, "islocal", true, "delay", _delayTime / 2, "time", _delayTime / 2, "easetype", iTween.EaseType.easeInCubic));

  }

  void onComplete()
  {
    // The Parent wrapper goes with the order it carried.
    Destroy(transform.parent.gameObject);
  }

}
