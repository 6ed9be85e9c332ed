using System.Windows;

namespace TransitionCommon
{
    /// <summary>
    /// One ribbon item as read from the XML. The control and its transition object are kept
    /// through methods, so they stay out of the XML.
    /// </summary>
    public class RibbonItemMetaData
    {
        private DependencyObject control;
        private ITransitionObject transObj;

        public string Name { get; set; }
        // Text, IconName and Tag start as "", because ApplyRibbonMetaData compares them with ""
        // only.
        public string Text { get; set; } = "";
        public string Text2 { get; set; }
        public string IconName { get; set; } = "";
        public string Tag { get; set; } = "";
        public string MenuTitle { get; set; }
        public string UmbrellaName { get; set; }
        /// <summary>
        /// Names of the sibling context items, separated by commas.
        /// </summary>
        public string SiblingList { get; set; }
        public int Width { get; set; }
        public bool IsContextMenu { get; set; }

        public void SetControl(DependencyObject obj)
        {
            control = obj;
        }

        public DependencyObject GetControl()
        {
            return control;
        }

        public void SetTransObj(ITransitionObject obj)
        {
            transObj = obj;
        }

        public ITransitionObject GetTransObj()
        {
            return transObj;
        }
    }
}
