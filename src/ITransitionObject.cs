/*
 * Operations on one wrapped ribbon control: showing, hiding, activating and deactivating it,
 * optionally as a context item, and setting its text, second text, image, tag and title, plus a
 * Click event that carries a name and path text.
 */
namespace TransitionCommon
{
    /// <summary>
    /// Drives one ribbon control for Office2010ControlBase.
    /// </summary>
    public interface ITransitionObject
    {
        void View(bool visible);
        void Activate();
        void Activate(bool isContextItem);
        void Deactivate();
        void Deactivate(bool isContextItem);
        void Hide();
        void SetText(string text);
        void SetText2(string text);
        void SetImage(string imagePath);
        void SetTag(string tag);
        void SetTitle(string title);
        event ClickEventHandler Click;
    }
}
