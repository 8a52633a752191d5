using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Peek;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinOfficeNavBar.Internal;

namespace Infragistics.Win.UltraWinOfficeNavBar
{
    /// <summary>
    /// The peek of a navigation bar item: its content, caption, caption buttons and placement,
    /// from the item's resolved settings.
    /// </summary>
    internal class ItemPeekInfo : PeekInfo
    {
        private readonly NavBarItem item;
        private readonly Control content;

        internal ItemPeekInfo(PeekOpeningEventArgs e)
        {
            this.item = e.Item;
            // The content is captured once, when the peek opens; it is the one reported in
            // PeekClosed.
            this.content = e.PeekContent;
        }

        internal NavBarItem Item
        {
            get { return this.item; }
        }

        public override Control OwnerControl
        {
            get { return this.item.Control; }
        }

        public override Rectangle ExclusionRect
        {
            get
            {
                UIElement element = this.item.UIElement;
                // Falls back to the control's client area when the item has no UI element, and to
                // an empty rectangle when the item is on no control.
                return element != null ? element.Rect : (this.item.Control != null ? this.item.Control.ClientRectangle : Rectangle.Empty);
            }
        }

        public override Control Content
        {
            get { return this.content; }
        }

        public override string Caption
        {
            get { return this.item.PeekCaption; }
        }

        public override PeekLocation Location
        {
            get { return this.item.SettingsResolved.PeekPreferredLocation; }
        }

        public override int Offset
        {
            get { return this.item.SettingsResolved.PeekOffset; }
        }

        public override Padding CaptionMargin
        {
            get { return this.item.SettingsResolved.PeekCaptionMargin; }
        }

        public override Padding ContentMargin
        {
            get { return this.item.SettingsResolved.PeekContentMargin; }
        }

        public override EditorButtonsCollection CaptionButtonsLeft
        {
            get { return this.item.SettingsResolved.PeekCaptionButtonsLeft; }
        }

        public override EditorButtonsCollection CaptionButtonsRight
        {
            get { return this.item.SettingsResolved.PeekCaptionButtonsRight; }
        }

        public override void ResolvePeekAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraOfficeNavBar navBar = this.item.Control;
            // When the item is on no control no role can be found, so the appearance is left as
            // passed in.
            if (navBar != null)
                this.item.SettingsResolved.ResolvePeekAppearance(ref appearance, ref requestedProps, StyleUtils.GetRole(navBar, StyleUtils.Role.OfficeNavBarPeek));
        }

        public override void ResolveCaptionAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraOfficeNavBar navBar = this.item.Control;
            // As above: the caption appearance is resolved only while the item belongs to a
            // control.
            if (navBar != null)
                this.item.SettingsResolved.ResolvePeekCaptionAppearance(ref appearance, ref requestedProps, StyleUtils.GetRole(navBar, StyleUtils.Role.OfficeNavBarPeekCaption));
        }

        /// <summary>Tells the open peek that the item's peek settings changed.</summary>
        internal void FireUpdatePeekEvent()
        {
            // Lets the open peek pick up changed settings such as caption, buttons or margins.
            this.OnUpdatePeek();
        }

        protected override void OnPeekClosed()
        {
            UltraOfficeNavBar navBar = this.item.Control;
            // Raised only while the item belongs to a control, so an item already removed from its
            // control raises nothing.
            if (navBar != null)
                navBar.EventManager.RaiseEvent(UltraOfficeNavBarEventIds.PeekClosed, new PeekClosedEventArgs(this.item, this.content));
        }
    }
}
