using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Infusion.Silverlight.Controls.Menu;
using Infusion.Silverlight.Controls.Ribbon;

namespace TransitionCommon
{
    /// <summary>
    /// Wraps one control. Subclasses change how a kind of control is shown.
    /// </summary>
    public class TransitionObjectBase : ITransitionObject
    {
        private FrameworkElement control;
        // The control's own Tag holds its metadata, so the tag text is kept here.
        private string tag = string.Empty;

        public event ClickEventHandler Click = delegate { };

        public TransitionObjectBase(object o)
        {
            control = o as FrameworkElement;
            // Also for releases that the control handled itself.
            control.AddHandler(UIElement.MouseLeftButtonUpEvent, new MouseButtonEventHandler(control_MouseLeftButtonUp), true);
        }

        public static ITransitionObject CreateObject(DependencyObject obj)
        {
            if (obj is RibbonTab)
                return new TransitionRibbonTab(obj);
            if (obj is LargeMenuButton)
                return new TransitionRibbonLargeMenuButton(obj);
            return new TransitionObjectBase(obj);
        }

        private void control_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Click(control.Name, tag);
        }

        public virtual void View(bool visible)
        {
            control.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        public virtual void Hide()
        {
            View(false);
        }

        public virtual void Activate()
        {
            View(true);
        }

        /// <summary>
        /// Also makes the control fully opaque, as ApplyRibbonMetaData leaves context items
        /// transparent.
        /// </summary>
        public virtual void Activate(bool isContextItem)
        {
            View(true);
            if (isContextItem)
                control.Opacity = 1.0;
        }

        public virtual void Deactivate()
        {
            View(false);
        }

        public virtual void Deactivate(bool isContextItem)
        {
            View(false);
        }

        public virtual void SetText(string text)
        {
            ContentControl cc = control as ContentControl;
            if (cc != null)
                cc.Content = text;
        }

        /// <summary>
        /// Adds the text as a second line under the content.
        /// </summary>
        public virtual void SetText2(string text)
        {
            ContentControl cc = control as ContentControl;
            if (cc != null)
                cc.Content = cc.Content + "\n" + text;
        }

        /// <summary>
        /// A control without an icon keeps none.
        /// </summary>
        public virtual void SetImage(string imagePath)
        {
        }

        public virtual void SetTag(string tag)
        {
            this.tag = tag;
        }

        public virtual void SetTitle(string title)
        {
            ToolTipService.SetToolTip(control, title);
        }
    }
}
