/*
 * Base view for ribbon-style controls, driven by RibbonItemMetaData entries read from XML.
 * LoadXML, or Localize with a stream, replaces the name-keyed metadata dictionary.
 * ApplyRibbonMetaData then finds each named child, stores it and a transition object on the entry,
 * applies width, text, image, tag and title, and hooks the click. Activate, Deactivate and GetItem
 * look entries up by name and act through those stored objects, so they rely on that order. Item
 * clicks are re-raised through the Click event, and two storyboard builders fade the view's
 * opacity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using System.IO;

namespace TransitionCommon
{
    public class Office2010ControlBase : UserControl, ITransitionView, ITransitionViewPassive
    {
        /// <summary>
        /// Parent, partner and backstage parent are dependency properties; the partner's element
        /// name travels with clicks, and the backstage parent replaces this view as the source in
        /// ClickMe.
        /// </summary>
        public static readonly DependencyProperty ParentViewProperty = DependencyProperty.Register("ParentView", typeof(ITransitionView), typeof(Office2010ControlBase), null);


        public static readonly DependencyProperty PartnerViewProperty = DependencyProperty.Register("PartnerView", typeof(ITransitionView), typeof(Office2010ControlBase), null);

        public static readonly DependencyProperty BackstageParentViewProperty = DependencyProperty.Register("BackstageParent", typeof(ITransitionView), typeof(Office2010ControlBase), null);

        /// <summary>
        /// Read only by ApplyRibbonMetaData, so set it before that call; when true, context-menu
        /// items are not made transparent.
        /// </summary>
        public bool IsAdminMode = false;


        /// <summary>
        /// Keyed by RibbonItemMetaData.Name; LoadXML replaces the whole dictionary.
        /// </summary>
        private Dictionary<string, RibbonItemMetaData> ribbonItemList = new Dictionary<string,RibbonItemMetaData>();



        public Office2010ControlBase()
        {
        }

        /// <summary>
        /// Overridable hook with no base behavior; the stream overload loads ribbon metadata
        /// instead.
        /// </summary>
        public virtual void Localize(string lang)
        {
        }

        public void Localize(Stream xmlStream)
        {
            LoadXML(xmlStream);
        }


        /// <summary>
        /// Unknown names are ignored. Only an item whose transition object is exactly
        /// TransitionRibbonTab and that is flagged as a context menu gets the umbrella layout;
        /// every known item is then activated, passing true for context menus.
        /// </summary>
        public void Activate(string theItemName)
        {
            RibbonItemMetaData meta;
            if (ribbonItemList.TryGetValue(theItemName, out meta))
            {
                if (meta.GetTransObj().GetType() == typeof(TransitionRibbonTab) && meta.IsContextMenu)
                {
                    Infusion.Silverlight.Controls.Ribbon.RibbonTab umbrella = GetItem(meta.UmbrellaName) as Infusion.Silverlight.Controls.Ribbon.RibbonTab;
                    Infusion.Silverlight.Controls.Ribbon.RibbonTab target = meta.GetControl() as Infusion.Silverlight.Controls.Ribbon.RibbonTab;
                    // Example: target 100 wide at 300 and a sibling 80 wide at 220 give totalWidth
                    // 180 and left 220. With an umbrella 250 wide, totalWidth becomes 250 and the
                    // target's newWidth is set.
                    double totalWidth = target.ActualWidth;
                    double left = GetCanvasLeft(target);
                    // SiblingList is split on commas without trimming, so a space after a comma
                    // becomes part of the name looked up; unknown siblings are skipped. Each known
                    // sibling is shown and made fully opaque, undoing the zero opacity
                    // ApplyRibbonMetaData gives context-menu items outside admin mode.
                    if (!string.IsNullOrEmpty(meta.SiblingList))
                    {
                        string[] siblings = meta.SiblingList.Split(',');
                        foreach (string sibling in siblings)
                        {
                            RibbonItemMetaData siblingMeta;
                            if (ribbonItemList.TryGetValue(sibling, out siblingMeta))
                            {
                                siblingMeta.GetTransObj().View(true);
                                Control siblingControl = siblingMeta.GetControl() as Control;
                                siblingControl.Opacity = 1.0;
                                totalWidth = totalWidth + siblingControl.ActualWidth;
                                left = Math.Min(left, GetCanvasLeft(siblingControl));
                            }
                        }
                    }
                    if (umbrella != null)
                    {
                        if (totalWidth < umbrella.ActualWidth)
                        {
                            totalWidth = umbrella.ActualWidth;
                            target.newWidth = totalWidth;
                        }
                        // The umbrella is shown 20 units left of the leftmost tab.
                        umbrella.ShowAsContextMenu(totalWidth, left - 20);
                    }
                }
                if (meta.IsContextMenu)
                    meta.GetTransObj().Activate(true);
                else
                    meta.GetTransObj().Activate();
            }
        }

        /// <summary>
        /// Reverses Activate: a context-menu item is deactivated with true, its umbrella hidden and
        /// each known sibling hidden; other items are just deactivated.
        /// </summary>
        public void Deactivate(string theItemName)
        {
            RibbonItemMetaData meta;
            if (ribbonItemList.TryGetValue(theItemName, out meta))
            {
                if (meta.IsContextMenu)
                {
                    meta.GetTransObj().Deactivate(true);
                    Infusion.Silverlight.Controls.Ribbon.RibbonTab umbrella = GetItem(meta.UmbrellaName) as Infusion.Silverlight.Controls.Ribbon.RibbonTab;
                    if (umbrella != null)
                        umbrella.HideAsContextMenu();

                    if (!string.IsNullOrEmpty(meta.SiblingList))
                    {
                        string[] siblings = meta.SiblingList.Split(',');
                        foreach (string sibling in siblings)
                        {
                            RibbonItemMetaData siblingMeta;
                            if (ribbonItemList.TryGetValue(sibling, out siblingMeta))
                                siblingMeta.GetTransObj().Hide();

                        }
                    }

                }
                else
                    meta.GetTransObj().Deactivate();
            }
        }

        /// <summary>
        /// Virtual so subclasses can change how ApplyRibbonMetaData resolves each name to a child
        /// element.
        /// </summary>
        public virtual DependencyObject FindItem(string findName)
        {
            return Utility.GetChildByName(this, findName);
        }


        /// <summary>
        /// Returns the control stored by ApplyRibbonMetaData, or null for an unknown name or a
        /// control that is not a UIElement.
        /// </summary>
        public UIElement GetItem(string theItemName)
        {
            RibbonItemMetaData meta;
            if (ribbonItemList.TryGetValue(theItemName, out meta))
                return meta.GetControl() as UIElement;
            else
                return null;
        }
        public double GetCavasLeft()
        {
            return GetCanvasLeft(this);
        }
        /// <summary>
        /// Does not read Canvas.Left: it maps the control's origin into main-window coordinates and
        /// returns X, so controls in different containers can be compared, as Activate does.
        /// </summary>
        public double GetCanvasLeft(Control c)
        {
            GeneralTransform transform = c.TransformToVisual(Application.Current.MainWindow);
            return transform.Transform(new Point(0, 0)).X;
        }


        /// <summary>
        /// Reading to the end and disposing the reader also closes the stream. The dictionary is
        /// assigned only after ToDictionary succeeds, so a duplicate or null Name throws and leaves
        /// the previous entries in place.
        /// </summary>
        public void LoadXML(Stream xmlStream)
        {
            string itemsXML = "";
            using (StreamReader sr = new StreamReader(xmlStream))
                itemsXML = sr.ReadToEnd();

            List<RibbonItemMetaData> ribbonItems = Utility.DeserializeFromString(itemsXML, typeof(List<RibbonItemMetaData>)) as List<RibbonItemMetaData>;
            ribbonItemList = ribbonItems.ToDictionary(o => o.Name, o => o);
        }
 

        /// <summary>
        /// The control is stored on the entry even when not found, and the entry goes into the
        /// control's Tag so the control can be mapped back to its metadata.
        /// </summary>
        public void ApplyRibbonMetaData()
        {
            foreach (RibbonItemMetaData meta in ribbonItemList.Values)
            {
                DependencyObject obj = FindItem(meta.Name);
                meta.SetControl(obj);
                if (obj != null)
                {
                    FrameworkElement control = obj as FrameworkElement;
                    control.Tag = meta;
                    // A zero or negative Width keeps the control's own width.
                    if (meta.Width > 0)
                        control.Width = meta.Width;

                    if (!IsAdminMode)
                    {
                        if (meta.IsContextMenu)
                            control.Opacity = 0;
                    }

                    ITransitionObject to = TransitionObjectBase.CreateObject(obj);
                    meta.SetTransObj(to);
                    if (to != null)
                    {
                        // Text, IconName and Tag are skipped only when exactly empty, while Text2
                        // and MenuTitle are also skipped when null. If CreateObject returns null
                        // the control gets none of these and no click handler.
                        if (meta.Text != "")
                            to.SetText(meta.Text);
                        if (!string.IsNullOrEmpty(meta.Text2))
                            to.SetText2(meta.Text2);
                        if (meta.IconName != "")
                            to.SetImage(meta.IconName);
                        if (meta.Tag != "")
                            to.SetTag(meta.Tag);
                        if (!string.IsNullOrEmpty(meta.MenuTitle))
                            to.SetTitle(meta.MenuTitle);
                        to.Click += new TransitionCommon.ClickEventHandler(Office2010ControlBase_Click);
                    }
                }
                else
                    System.Diagnostics.Debug.WriteLine(">>>> FindItem failed for :" + meta.Name);
            }
        }

        public void LoadMergedResourceFromFile(string fileName)
        {
            ResourceDictionary dictionary = new ResourceDictionary();
            // Points into the Resources folder of the TransitionCommon assembly; a dictionary with
            // the same Source is added only once, so repeated calls do not stack copies.
            string uriAppStr = String.Format("/TransitionCommon;component/Resources/{0}", fileName);
            dictionary.Source = new Uri(uriAppStr, UriKind.RelativeOrAbsolute);
            if (!Application.Current.Resources.MergedDictionaries.Any(x => x.Source.Equals(dictionary.Source)))
                Application.Current.Resources.MergedDictionaries.Add(dictionary);
        }


        /// <summary>
        /// Starts with an empty handler, so Invoke runs even without subscribers. Arguments are
        /// sender name, path text, source view and destination name.
        /// </summary>
        public event ViewClickEventHandler Click = delegate { };
        private void Office2010ControlBase_Click(string senderName, string pathText)
        {
            // Forwards an item click with an empty sender name, the item's path text, this view as
            // source and the partner's element name, or an empty string when the partner is not a
            // FrameworkElement.
            FrameworkElement fe = this.PartnerView as FrameworkElement;
            string partnerName = fe != null ? fe.Name : string.Empty;
            Click.Invoke(string.Empty, pathText, this, partnerName);
        }
        public void ClickMe()
        {
            string partnerName = string.Empty;
            // When a backstage parent is set, it is reported as the source instead of this view.
            Office2010ControlBase o = this.BackstageParentView != null ? this.BackstageParentView as Office2010ControlBase : this;
            if (this.PartnerView != null)
            {
                FrameworkElement partnerView = this.PartnerView as FrameworkElement;
                partnerName = partnerView.Name;
            }
            Click.Invoke(string.Empty, string.Empty, o, partnerName);
        }


        public void GoToView(string senderName, string pathText, string destination)
        {
            if (Click != null)
            {
                // Raised only for a non-empty sender name; destination fills the slot the other
                // click methods use for the partner name.
                if (!string.IsNullOrEmpty(senderName))
                {
                    Click.Invoke(senderName, pathText, this, destination);
                }
            }
        }

        //_______________________________________________________________________________________
        // AnimateIn Methods and Events
        public event EventHandler OnAnimatedIn;
        /// <summary>
        /// Handlers run first, then the view is shown at once and made clickable; no storyboard
        /// runs here.
        /// </summary>
        public void AnimateIn()
        {
            if (OnAnimatedIn != null)
                OnAnimatedIn(this, null);

            base.Opacity = 1;
            base.IsHitTestVisible = true;
        }

        /// <summary>
        /// Fades this view's Opacity from 0 to 1 over 0.777 seconds; the caller has to start it.
        /// </summary>
        public Storyboard GetAnimateInSB()
        {
            Storyboard storyboard = new Storyboard();
            storyboard.BeginTime = TimeSpan.Zero;

            DoubleAnimationUsingKeyFrames _animateIn = new DoubleAnimationUsingKeyFrames();

            EasingDoubleKeyFrame _kfStart = new EasingDoubleKeyFrame();
            _kfStart.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            _kfStart.Value = 0.0;

            EasingDoubleKeyFrame _kfEnd = new EasingDoubleKeyFrame();
            _kfEnd.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.777));
            _kfEnd.Value = 1;

            _animateIn.KeyFrames.Add(_kfStart);
            _animateIn.KeyFrames.Add(_kfEnd);

            storyboard.Children.Add(_animateIn);
            Storyboard.SetTarget(_animateIn, this);
            Storyboard.SetTargetProperty(_animateIn, new PropertyPath("(UIElement.Opacity)"));

            return storyboard;
        }

        //_______________________________________________________________________________________
        // AnimateOut Methods and Events

        public event EventHandler OnAnimatedOut;
        /// <summary>
        /// Handlers run even when the fade is skipped. Only a fully opaque view fades, so a hidden
        /// or partly faded view is left alone; hit testing is turned off when the fade starts, not
        /// when it ends.
        /// </summary>
        public void AnimateOut()
        {
            if (OnAnimatedOut != null)
                OnAnimatedOut(this, null);

            if (this.Opacity < 1.0)
                return;

            Storyboard sb = GetAnimateOutSB();
            sb.Begin();
            base.IsHitTestVisible = false;
        }

        /// <summary>
        /// Mirrors GetAnimateInSB with Opacity going from 1 to 0.
        /// </summary>
        public Storyboard GetAnimateOutSB()
        {
            Storyboard storyboard = new Storyboard();
            storyboard.BeginTime = TimeSpan.Zero;

            DoubleAnimationUsingKeyFrames _animateOut = new DoubleAnimationUsingKeyFrames();

            EasingDoubleKeyFrame _kfStart = new EasingDoubleKeyFrame();
            _kfStart.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0));
            _kfStart.Value = 1;

            EasingDoubleKeyFrame _kfEnd = new EasingDoubleKeyFrame();
            _kfEnd.KeyTime = KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.777));
            _kfEnd.Value = 0.0;

            _animateOut.KeyFrames.Add(_kfStart);
            _animateOut.KeyFrames.Add(_kfEnd);

            storyboard.Children.Add(_animateOut);
            Storyboard.SetTarget(_animateOut, this);
            Storyboard.SetTargetProperty(_animateOut, new PropertyPath("(UIElement.Opacity)"));

            return storyboard;
        }



        //_______________________________________________________________________________________
        // Methods and Events

        public void AddChildWindow(FrameworkElement ele, Point point)
        {
            // Does nothing unless the content is a Canvas. An element already on the canvas is not
            // added again but is moved to the new point.
            if (this.Content is Canvas)
            {
                Canvas canvas = this.Content as Canvas;
                if (!canvas.Children.Contains(ele))
                    canvas.Children.Add(ele);

                Canvas.SetLeft(ele, point.X);
                Canvas.SetTop(ele, point.Y);
            }
        }


        //_______________________________________________________________________________________
        // Properties

        #region Properties

        public ITransitionView ParentView
        {
            get { return (ITransitionView)GetValue(ParentViewProperty); }
            set { SetValue(ParentViewProperty, value); }
        }
        /// <summary>
        /// Method forms of the ParentView and PartnerView getters.
        /// </summary>
        public ITransitionView GetParentView()
        {
            return ParentView;
        }

        public ITransitionView PartnerView
        {
            get { return (ITransitionView)GetValue(PartnerViewProperty); }
            set { SetValue(PartnerViewProperty, value); }
        }
        public ITransitionView GetPartnerView()
        {
            return PartnerView;
        }
        public ITransitionView BackstageParentView
        {
            get { return (ITransitionView)GetValue(BackstageParentViewProperty); }
            set { SetValue(BackstageParentViewProperty, value); }
        }

        #endregion // Properties

        /// <summary>
        /// Overridable hook; the base does nothing.
        /// </summary>
        public virtual void SetLeftNav() { }
    }
}
