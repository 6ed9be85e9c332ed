using System.Collections.ObjectModel;

namespace TransitionCommon
{
    /// <summary>
    /// The steps that ItemProperties edits, for one menu item.
    /// </summary>
    public class TransitionSequence
    {
        private ObservableCollection<TransitionSequenceItem> items = new ObservableCollection<TransitionSequenceItem>();

        public ObservableCollection<TransitionSequenceItem> Items
        {
            get { return items; }
        }

        public string MenuItemName { get; set; }
        public string MenuItemText { get; set; }
    }
}
