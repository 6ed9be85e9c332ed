/*
 * Click delegate types; the view form adds the view and a destination.
 */
namespace TransitionCommon
{
    public delegate void ClickEventHandler(string senderName, string pathText);

    public delegate void ViewClickEventHandler(string senderName, string pathText, ITransitionView view, string destination);
}
