// Stand-in for Unity's UnityEngine.EventSystems, written from the game's callers: the pointer
// event data and the handler interfaces that the host calls to deliver input.
namespace UnityEngine.EventSystems
{
    /// <summary>Stand-in: base of the UI components.</summary>
    public class UIBehaviour : MonoBehaviour
    {
    }

    /// <summary>
    /// Stand-in: the scene's event system. The host delivers input itself and sets no PointerOver,
    /// so the pointer is over no UI element.
    /// </summary>
    public class EventSystem : UIBehaviour
    {
        private static EventSystem current_;

        /// <summary>The last event system set or created, while it is alive.</summary>
        public static EventSystem current
        {
            get => current_ ? current_ : null;
            set => current_ = value;
        }

        /// <summary>Stand-in only: the UI object under the pointer, set by the host.</summary>
        public GameObject PointerOver { get; set; }

        /// <summary>True while the pointer is over a UI object (see PointerOver).</summary>
        public bool IsPointerOverGameObject() => PointerOver != null;

        private void Awake()
        {
            if (!current_) current_ = this;
        }
    }

    /// <summary>Stand-in: data of any event.</summary>
    public class BaseEventData
    {
        public BaseEventData()
        {
        }

        public BaseEventData(EventSystem eventSystem)
        {
        }

        /// <summary>The object marked selected while the event runs (read by drop handlers).</summary>
        public GameObject selectedObject { get; set; }
    }

    /// <summary>Stand-in: data of a pointer event, filled by the host.</summary>
    public class PointerEventData : BaseEventData
    {
        public PointerEventData()
        {
        }

        public PointerEventData(EventSystem eventSystem) : base(eventSystem)
        {
        }

        /// <summary>Screen position of the pointer now.</summary>
        public Vector2 position { get; set; }

        /// <summary>Screen position where the pointer was pressed.</summary>
        public Vector2 pressPosition { get; set; }

        /// <summary>Movement since the last event.</summary>
        public Vector2 delta { get; set; }
    }

    public interface IEventSystemHandler { }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public interface IDropHandler : IEventSystemHandler
    {
        void OnDrop(PointerEventData eventData);
    }
}
