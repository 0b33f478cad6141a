/*
 * Lets a UI item be dragged under the pointer and snap back when released. The drag start records
 * the item in a shared static field, saves its position and stops it blocking raycasts, so objects
 * beneath can receive the pointer. The drag end clears that field, restores blocking and returns
 * the item to its start.
 */
using UnityEngine;
using UnityEngine.EventSystems;

//Sử dụng giao diện IBeginDragHandler để kéo
public class DragFood1 : MonoBehaviour, IDragHandler,IBeginDragHandler, IEndDragHandler {
    public static GameObject itemBeingDragged;
    private Vector3 startPosition;
 
    CanvasGroup cvGroup;

    void Start (){
		cvGroup = GetComponent<CanvasGroup>();
    }

	void Update () {
	
	}

    public void OnBeginDrag( PointerEventData eventData) {

		itemBeingDragged = this.gameObject;
		startPosition = this.gameObject.transform.position;
		cvGroup.blocksRaycasts = false;
    }

    //Kéo xong thì return lại vị trí cũ
    public void OnEndDrag( PointerEventData eventData) {
        if (TutorialRes2.isTutorial)
        {
            TutorialRes2.instance.SetStep(7);
        }
        itemBeingDragged = null;
		cvGroup.blocksRaycasts = true;
		transform.position = startPosition;
    }

    public void OnDrag(PointerEventData eventData) {
		// A depth of 10 places the item ten units in front of the main camera when the mouse point
		// is converted to world space.
		Vector3 screenPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10f);
		transform.position = Camera.main.ScreenToWorldPoint(screenPosition);
    }

}
