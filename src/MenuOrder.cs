/*
 * Marks order slot id as done: it swaps in the done sprite, pops it to 1.2 scale over 0.4 s, then
 * shrinks it to zero over 1.5 s.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuOrder : MonoBehaviour
{
  public Image[] listFood;

  public void SetDone(int id)
  {
    if (listFood != null)
    {
      listFood[id].sprite = Resources.Load<Sprite>("Order/done_order");
      listFood[id].SetNativeSize();

      LeanTween.scale(listFood[id].gameObject, new Vector3(1.2f, 1.2f, 1f), .4f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
      {
        // The shrink runs only if the image still exists after the first tween.
        if (listFood[id])
        {
          LeanTween.scale(listFood[id].gameObject, Vector3.zero, 1.5f).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
          {

          });
        }
      });
    }

  }
}
