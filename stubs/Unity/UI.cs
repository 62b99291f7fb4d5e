// Stand-in for Unity's UI, TextMesh Pro, event system and Cinemachine packages (not the packages):
// the parts keep what is set; the host calls the pointer handlers as a touch would.
using UnityEngine;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Button : Behaviour
    {
    }

}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public bool blocksRaycasts = true;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace Cinemachine
{
    public class CinemachineVirtualCamera : Behaviour
    {
    }
}
