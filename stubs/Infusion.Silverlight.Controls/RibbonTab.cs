// Stands in for the Infusion ribbon tab, which no registry serves: only the members that
// TransitionCommon calls.
using System.Windows;
using System.Windows.Controls;

namespace Infusion.Silverlight.Controls.Ribbon
{
    public class RibbonTab : ContentControl
    {
        /// <summary>
        /// The width that a context tab takes when it is next activated.
        /// </summary>
        public double newWidth;

        /// <summary>
        /// Shows this tab as the umbrella over context tabs, at that width and canvas left.
        /// </summary>
        public void ShowAsContextMenu(double width, double left)
        {
            Width = width;
            Canvas.SetLeft(this, left);
            Visibility = Visibility.Visible;
        }

        public void HideAsContextMenu()
        {
            Visibility = Visibility.Collapsed;
        }
    }
}
