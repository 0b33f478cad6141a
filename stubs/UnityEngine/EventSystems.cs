// Stand-in for Unity's event system (UnityEngine.EventSystems): the pointer and drag handler
// interfaces, the event data and EventSystem.current; Host.Tap/Drag deliver the events.
// Not the real engine.
namespace UnityEngine.EventSystems {

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown (PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp (PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick (PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit (PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag (PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag (PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag (PointerEventData eventData); }

	public class BaseEventData {
		public EventSystem eventSystem { get; private set; }
		public BaseEventData (EventSystem eventSystem) { this.eventSystem = eventSystem; }
	}

	public class PointerEventData : BaseEventData {
		public PointerEventData (EventSystem eventSystem) : base(eventSystem) { }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public bool dragging { get; set; }
	}

	public class EventSystem : MonoBehaviour {
		public static EventSystem current { get; set; }
		GameObject selected;
		public GameObject currentSelectedGameObject { get { return selected; } }
		public void SetSelectedGameObject (GameObject selected) { this.selected = selected; }
		void OnEnable () { if (current == null || current.gameObject == null) current = this; }
		void OnDisable () { if (current == this) current = null; }

		// The scene's EventSystem, or a plain one (on no object) when the scene has none.
		internal static EventSystem Current { get { return current != null ? current : (current = new EventSystem()); } }
	}
}
