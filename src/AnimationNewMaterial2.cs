/*
 * Plays a one-time unlock highlight on a food button. On start it reads the DragButton1 on the
 * same object and, for levels 32 to 36, checks whether that button's FoodID is the food tied to
 * the level. If the matching PlayerPrefs key is not yet set, Start stores it and launches a
 * coroutine that waits, pulses the target with LeanTween and then attaches a starUpgrade prefab.
 * Level 32 uses its own coroutine, which pulses the FoodManage2 taco and meat objects instead of
 * this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationNewMaterial2 : MonoBehaviour
{
    private void Start()
    {
        DragButton1 dragBtn = this.gameObject.GetComponent<DragButton1>();
        switch (GameSetting.Num_Levels)
        {
            // The key is written before the coroutine starts, so the highlight plays only once per
            // save, even if the scene is left during the wait. Level 32 on a button with any other
            // food does nothing.
            case 32:
                if (dragBtn.FoodID == DragButton1.Function.Taco && !PlayerPrefs.HasKey("OpenTaco"))
                {
                    PlayerPrefs.SetInt("OpenTaco", 1);
                    StartCoroutine(AnimationOpenTaco());
                }
                break;
            case 33:
                if (dragBtn.FoodID == DragButton1.Function.Nacho && !PlayerPrefs.HasKey("OpenNacho"))
                {
                    PlayerPrefs.SetInt("OpenNacho", 1);
                    StartCoroutine(AnimationStart());
                }
                break;
            case 34:
                if (dragBtn.FoodID == DragButton1.Function.Guacaole && !PlayerPrefs.HasKey("OpenGuacaole"))
                {
                    PlayerPrefs.SetInt("OpenGuacaole", 1);
                    StartCoroutine(AnimationStart());
                }
                break;
            case 35:
                if (dragBtn.FoodID == DragButton1.Function.Chilli && !PlayerPrefs.HasKey("OpenChilli"))
                {
                    PlayerPrefs.SetInt("OpenChilli", 1);
                    StartCoroutine(AnimationStart());
                }

                break;
            case 36:
                if (dragBtn.FoodID == DragButton1.Function.Yorgurt && !PlayerPrefs.HasKey("OpenYorgurt"))
                {
                    PlayerPrefs.SetInt("OpenYorgurt", 1);
                    StartCoroutine(AnimationStart());
                }
                break;
            default:
                break;

        }
    }
    IEnumerator AnimationStart()
    {
        // WaitForSeconds uses scaled time, so a zero time scale holds the pulse back. The grow
        // tween then runs on estimated time and takes x and y to 1.2 over 0.3 s; the shrink back
        // to one takes another 0.3 s without that setting.
        yield return new WaitForSeconds(5.5f);
        LeanTween.scale(this.gameObject, new Vector3(1.2f, 1.2f, 1), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(this.gameObject, Vector3.one, 0.3f).setOnComplete(() =>
            {
                // The star is spawned at world position one, then reparented and reset to local
                // scale one and local position zero, so it sits centred on its parent at its own
                // size.
                GameObject star = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
                star.transform.SetParent(this.transform);
                star.transform.localScale = Vector3.one;
                star.transform.localPosition = Vector3.zero;
                star.SetActive(true);
            });
        });
    }
    
    IEnumerator AnimationOpenTaco()
    {
        yield return new WaitForSeconds(5.5f);
        LeanTween.scale(FoodManage2.instance.taco, new Vector3(1.2f, 1.2f, 1), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(FoodManage2.instance.taco, Vector3.one, 0.3f).setOnComplete(() =>
            {
                GameObject star = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
                star.transform.SetParent(this.transform);
                star.transform.localScale = Vector3.one;
                star.transform.localPosition = Vector3.zero;
                star.SetActive(true);
            });
        });
        // This tween is scheduled right after the taco tween, so both pulses play together. The
        // taco's star goes under this object, while the meat's star goes under the meat.
        LeanTween.scale(FoodManage2.instance.meat, new Vector3(1.2f, 1.2f, 1), 0.3f).setUseEstimatedTime(true).setEase(LeanTweenType.easeInBack).setOnComplete(() =>
        {
            LeanTween.scale(FoodManage2.instance.meat, Vector3.one, 0.3f).setOnComplete(() =>
            {
                GameObject star = Instantiate(Resources.Load("Prefab/starUpgrade"), Vector3.one, Quaternion.identity) as GameObject;
                star.transform.SetParent(FoodManage2.instance.meat.transform);
                star.transform.localScale = Vector3.one;
                star.transform.localPosition = Vector3.zero;
                star.SetActive(true);
            });
        });
    }
}
