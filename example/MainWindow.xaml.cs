/*
 * Reads Ribbon.xml from the application's resources into the ribbon view during construction, and
 * wires the view's Loaded and Click events. On Loaded it applies that metadata, merges
 * RibbonResources.xaml and activates FormatTab, then NewButton. A click puts the clicked path text
 * into the window title. The sequence editor's data context is a two-step sequence for NewButton.
 */
using System;
using System.IO;
using System.Windows;
using TransitionCommon;

namespace Example
{
    /// <summary>
    /// Does the host program's part: loads the ribbon metadata, applies it once the view is
    /// loaded, and hands a sequence to the editor.
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // The using block disposes the stream as soon as LoadXML returns.
            using (Stream xml = Application.GetResourceStream(new Uri("Ribbon.xml", UriKind.Relative)).Stream)
                RibbonView.LoadXML(xml);
            RibbonView.Loaded += new RoutedEventHandler(RibbonView_Loaded);
            RibbonView.Click += new ViewClickEventHandler(RibbonView_Click);

            TransitionSequence sequence = new TransitionSequence();
            sequence.MenuItemName = "NewButton";
            // This step keeps the default Delay of 0 and CommandType of Activate.
            sequence.Items.Add(new TransitionSequenceItem { Name = "FormatTab" });
            sequence.Items.Add(new TransitionSequenceItem { Name = "LayoutTab", Delay = 500, CommandType = TransitionCommandType.Animate });
            SequenceEditor.DataContext = sequence;
        }

        private void RibbonView_Loaded(object sender, RoutedEventArgs e)
        {
            RibbonView.ApplyRibbonMetaData();
            RibbonView.LoadMergedResourceFromFile("RibbonResources.xaml");
            RibbonView.Activate("FormatTab");
            RibbonView.Activate("NewButton");
        }

        private void RibbonView_Click(string senderName, string pathText, ITransitionView view, string destination)
        {
            Title = pathText;
        }
    }
}
