/*
 * Wraps a ribbon LargeMenuButton so transition code can set its icon and click it from code, by
 * replaying its mouse-down and mouse-up handlers.
 */
using Infusion.Silverlight.Controls.Menu;
using System.Windows.Media;
using System.Windows.Resources;
using System.Windows;
using System.IO.IsolatedStorage;

namespace TransitionCommon
{
    public class TransitionRibbonLargeMenuButton : TransitionObjectBase
    {
        private LargeMenuButton button;

        public TransitionRibbonLargeMenuButton(object o)
            : base(o)
        {
            // The `as` cast leaves button null when o is not a LargeMenuButton.
            button = (o as LargeMenuButton);
        }

        public override void SetImage(string imagePath)
        {
            button.Source = (ImageSource)ConfigManager.GetIcon(imagePath);
        }

        public override void Activate()
        {
            // Down comes before up, the order a real click produces, and both handlers get null
            // sender and event arguments.
            button.canvasMenuButtonIconClickSurface_MouseLeftButtonDown(null, null);
            button.canvasMenuButtonIconClickSurface_MouseLeftButtonUp(null, null);
        }
    }
}
