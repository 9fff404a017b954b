// Stand-in for the engine's UI components and pointer events, with only the members the scripts use.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        /// <summary>
        /// A plain field: setting it redraws nothing, unlike Unity's Text.
        /// </summary>
        public string text;
    }

    public class Image : MonoBehaviour
    {
    }

    public class Button : MonoBehaviour
    {
    }

    public class InputField : MonoBehaviour
    {
    }

    public class ScrollRect : MonoBehaviour
    {
    }

    public class CanvasGroup : Behaviour
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}
