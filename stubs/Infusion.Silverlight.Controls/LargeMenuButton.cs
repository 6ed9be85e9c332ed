// Stands in for the Infusion large menu button, which no registry serves: only the members that
// TransitionCommon calls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Infusion.Silverlight.Controls.Menu
{
    /// <summary>
    /// Shows its icon above its content. A press followed by a release raises Click.
    /// </summary>
    public class LargeMenuButton : HeaderedContentControl
    {
        private Image icon = new Image();
        private bool pressed;

        public event RoutedEventHandler Click = delegate { };

        public LargeMenuButton()
        {
            Header = icon;
            MouseLeftButtonDown += canvasMenuButtonIconClickSurface_MouseLeftButtonDown;
            MouseLeftButtonUp += canvasMenuButtonIconClickSurface_MouseLeftButtonUp;
        }

        public ImageSource Source
        {
            get { return icon.Source; }
            set { icon.Source = value; }
        }

        // Neither handler reads its arguments: callers may pass null for both.
        public void canvasMenuButtonIconClickSurface_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            pressed = true;
        }

        public void canvasMenuButtonIconClickSurface_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (pressed)
            {
                pressed = false;
                Click(this, new RoutedEventArgs());
            }
        }
    }
}
