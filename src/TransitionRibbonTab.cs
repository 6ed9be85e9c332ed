using Infusion.Silverlight.Controls.Ribbon;

namespace TransitionCommon
{
    public class TransitionRibbonTab : TransitionObjectBase
    {
        private RibbonTab tab;

        public TransitionRibbonTab(object o)
            : base(o)
        {
            tab = (o as RibbonTab);
        }

        /// <summary>
        /// Also gives the tab the newWidth that Office2010ControlBase set on it, where one was set.
        /// </summary>
        public override void Activate(bool isContextItem)
        {
            if (tab.newWidth > 0)
                tab.Width = tab.newWidth;
            base.Activate(isContextItem);
        }
    }
}
