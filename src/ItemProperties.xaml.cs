/*
 * Edits the ordered Items list of the TransitionSequence assigned through DataContext, whose
 * setter binds SequencesList to that list and fills the name and breadcrumb labels. The up and
 * down buttons move the selected entry one place by removing and reinserting it, and the delete
 * button removes it. Three add buttons build a new TransitionSequenceItem from the name and delay
 * boxes and append it. The handlers cast DataContext to TransitionSequence, so a sequence has to
 * be assigned before the buttons are used.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace TransitionCommon
{
    public partial class ItemProperties : UserControl
    {
        public ItemProperties()
        {
            InitializeComponent();
            this.ButtonSequenceAdd.Click += new RoutedEventHandler(ButtonSequenceAdd_Click);
            this.ButtonSequenceDelete.Click += new RoutedEventHandler(ButtonSequenceDelete_Click);
            this.ButtonSequenceDown.Click += new RoutedEventHandler(ButtonSequenceDown_Click);
            this.ButtonSequenceUp.Click += new RoutedEventHandler(ButtonSequenceUp_Click);
            // Selecting the first action up front means ActionComboBox.SelectedItem is not null
            // when the Add handler reads it.
            this.ActionComboBox.SelectedIndex = 0;
            this.ButtonSequenceActivate.Click += new RoutedEventHandler(ButtonSequenceActivate_Click);
            this.ButtonSequenceAnimate.Click += new RoutedEventHandler(ButtonSequenceAnimate_Click);
        }

        private void ButtonSequenceUp_Click(object sender, RoutedEventArgs e)
        {
            TransitionSequence sequence = DataContext as TransitionSequence;
            TransitionSequenceItem tsItem = SequencesList.SelectedItem as TransitionSequenceItem;
            if (tsItem != null)
            {
                int index = sequence.Items.IndexOf(tsItem);
                // Index 0 cannot move up. Example: in A, B, C with C selected (index 2), removing
                // C gives A, B and inserting at 1 gives A, C, B.
                if (index > 0)
                {
                    sequence.Items.Remove(tsItem);
                    sequence.Items.Insert(index - 1, tsItem);
                    // Selecting the item again after the remove and insert keeps the moved entry
                    // highlighted, so repeated clicks keep moving it.
                    SequencesList.SelectedItem = tsItem;
                }
            }
        }

        private void ButtonSequenceDown_Click(object sender, RoutedEventArgs e)
        {
            TransitionSequence sequence = DataContext as TransitionSequence;
            TransitionSequenceItem tsItem = SequencesList.SelectedItem as TransitionSequenceItem;
            if (tsItem != null)
            {
                int index = sequence.Items.IndexOf(tsItem);
                // The last entry cannot move down; after the remove the list is one shorter, so
                // index + 1 is still a valid position. Example: A, B, C with A selected becomes B,
                // C, then B, A, C.
                if (index < sequence.Items.Count-1)
                {
                    sequence.Items.Remove(tsItem);
                    sequence.Items.Insert(index + 1, tsItem);
                    SequencesList.SelectedItem = tsItem;
                }
            }
        }

        private void ButtonSequenceDelete_Click(object sender, RoutedEventArgs e)
        {
            TransitionSequence sequence = DataContext as TransitionSequence;
            TransitionSequenceItem tsItem = SequencesList.SelectedItem as TransitionSequenceItem;
            if (tsItem != null)
                sequence.Items.Remove(tsItem);
        }

        private void ButtonSequenceAdd_Click(object sender, RoutedEventArgs e)
        {
            TransitionSequenceItem tsItem = new TransitionSequenceItem();
            tsItem.Name = TextBoxItemName.Text;
            try
            {
                // An empty delay box leaves Delay at its default; text Int32.Parse rejects,
                // whether not a number or outside the int range, is swallowed by the empty catch
                // with the same result.
                if (TextBoxDelay.Text != "")
                    tsItem.Delay = Int32.Parse(TextBoxDelay.Text);
            }
            catch (Exception)
            { }

            // The action comes from the ComboBoxItem's string Content; any other text, or
            // non-string Content, leaves CommandType at its default.
            string actionType = (ActionComboBox.SelectedItem as ComboBoxItem).Content as string;
            if (actionType != null)
            {
                switch (actionType)
                {
                    case "Activate": 
                        tsItem.CommandType = TransitionCommandType.Activate;
                      break;
                    case "Animate": 
                        tsItem.CommandType = TransitionCommandType.Animate;
                        break;
                }
            }

            TransitionSequence sequence = DataContext as TransitionSequence;
            sequence.Items.Add(tsItem);
        }

        /// <summary>
        /// Built the same way as in the Add handler, but the command type is fixed to Activate; the
        /// Animate handler below differs only in using Animate.
        /// </summary>
        private void ButtonSequenceActivate_Click(object sender, RoutedEventArgs e)
        {
            TransitionSequenceItem tsItem = new TransitionSequenceItem();
            tsItem.Name = TextBoxItemName.Text;
            try
            {
                if (TextBoxDelay.Text != "")
                    tsItem.Delay = Int32.Parse(TextBoxDelay.Text);
            }
            catch (Exception)
            {

            }

            tsItem.CommandType = TransitionCommandType.Activate;

            TransitionSequence sequence = DataContext as TransitionSequence;
            sequence.Items.Add(tsItem);
        }

        private void ButtonSequenceAnimate_Click(object sender, RoutedEventArgs e)
        {
            TransitionSequenceItem tsItem = new TransitionSequenceItem();
            tsItem.Name = TextBoxItemName.Text;
            try
            {
                if (TextBoxDelay.Text != "")
                    tsItem.Delay = Int32.Parse(TextBoxDelay.Text);
            }
            catch (Exception)
            { }

            tsItem.CommandType = TransitionCommandType.Animate;

            TransitionSequence sequence = DataContext as TransitionSequence;
            sequence.Items.Add(tsItem);
        }

        /// <summary>
        /// Hides the base DataContext so that assigning a sequence also rebinds the list and
        /// labels; the getter returns the base value.
        /// </summary>
        public object DataContext
        {
            get
            {
                return base.DataContext;
            }
            set
            {
                base.DataContext = value;
                // The cast result is dereferenced, so the value assigned must be a
                // TransitionSequence. A null MenuItemText clears the breadcrumb rather than
                // keeping the previous sequence's text.
                TransitionSequence sequence = value as TransitionSequence;
                SequencesList.ItemsSource = sequence.Items;
                this.ItemNameTextBlock.Text = sequence.MenuItemName;
                if (sequence.MenuItemText != null)
                    this.ItemBreadCrumbText.Text = sequence.MenuItemText;
                else
                    this.ItemBreadCrumbText.Text = "";
            }
        }
    }
}
