/*
 * Drags a UI item under the pointer and returns it to where the drag began. Begin drag publishes
 * it in the static itemBeingDragged and stops it blocking raycasts, so drop targets beneath
 * receive the pointer. End drag undoes both and, in the tutorial, sets step 7.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragFood2 : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler
{
    public static GameObject itemBeingDragged;
    private Vector3 startPosition;
    private CanvasGroup cvGroup;


    void Start()
    {
        cvGroup = GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
        startPosition = gameObject.transform.position;
        cvGroup.blocksRaycasts = false;
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (TutorialRes3.isTutorial == true)
        {
 			TutorialRes3.instance.SetStep(7);
        }
        itemBeingDragged = null;
        cvGroup.blocksRaycasts = true;
        transform.position = startPosition;

    }

    public void OnDrag(PointerEventData eventData)
    {
        // A z of 10 puts the pointer ten units in front of the main camera before it is converted
        // to world space.
        Vector3 screenpos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
        transform.position = Camera.main.ScreenToWorldPoint(screenpos);
    }
}
