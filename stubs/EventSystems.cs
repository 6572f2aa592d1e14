// Stand-in for the Unity engine: the pointer events of its event system.
namespace UnityEngine.EventSystems;

public class PointerEventData { }

public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
