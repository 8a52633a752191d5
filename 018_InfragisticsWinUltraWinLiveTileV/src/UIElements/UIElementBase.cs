/*
 * Shared base for the live tile view's UI elements. It binds each element to the owning
 * UltraLiveTileView and forwards layout and appearance to internal abstract overloads that receive
 * the control, its appearance manager and the previous child elements for reuse. Hot tracking is
 * tracked on the control's HotTrackStack, with a push on mouse enter and a pop on leave. The
 * PrimaryContext of the last left press is stored on the control, and a later click becomes
 * OnMouseClick only when that stored context matches this element's.
 */
using Infragistics.Win.AppStyling;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinLiveTileView.UIElements
{
   public abstract class UIElementBase : UIElement
   {
      #region Infrastructure

      public UIElementBase(UIElement parent)
         : base(parent)
      {
      }
      
      #endregion //Infrastructure

      #region Properties

      /// <summary>
      /// This is null when the element is hosted by some other control, and most members then do
      /// nothing.
      /// </summary>
      internal UltraLiveTileView TileView
      {
         get { return this.Control as UltraLiveTileView; }
      }

      internal bool IsHotTracking
      {
         get
         {
            var control = this.TileView;
            var hotTrackStack = control != null ? control.HotTrackStack : null;
            // Searches the whole stack by reference, so an element counts as hot-tracked even when
            // it is not on top.
            if (hotTrackStack == null || hotTrackStack.Count == 0)
               return false;

            // test if any element in the stack is this one
            foreach (var item in hotTrackStack)
            {
               if (item == this)
                  return true;
            }

            return false;
         }
      }

      internal bool IsLeftButtonDown
      {
         get
         {
            var control = this.TileView;
            return control != null &&
               control.lastButtonDownObject != null &&
               control.lastButtonDownObject == this.PrimaryContext;
         }
      }
      #endregion //Properties

      #region Base classs overrides
      
      internal abstract void PositionChildElements(UltraLiveTileView control, UIElementsCollection recycled, Rectangle rectInsideBorders, bool isScrolling);

      internal abstract void InitAppearance(UltraLiveTileView control, Internal.AppearanceManager appearanceManager, ComponentRole componentrRole, ref AppearanceData appearance, ref AppearancePropFlags flags);

      protected override void PositionChildElements()
      {
         var control = this.TileView;
         if (control == null)
            return;

         // The current children become the recycle pool. Nulling the collection field lets the
         // subclass overload fill a fresh collection while taking reusable elements out of the
         // pool through Recycle.
         var recycled = this.ChildElements;
         this.childElementsCollection = null;

         bool isScrolling = control.ScrollManager.IsScrolling;

         this.PositionChildElements(this.TileView, recycled, this.RectInsideBorders, isScrolling);
      }

      #region DrawAppearance

		public override UIRole UIRole
      {
         get { return null; }
      }

      /// <summary>
      /// Called when colors are assigned to the element due to some interaction (e.g. mouse down).
      /// </summary>
      protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
      {
         var ctrl = this.TileView;
         
         if (ctrl == null)
            return;

         this.InitAppearance(ctrl, ctrl.AppearanceManager, ctrl.ComponentRole, ref appearance, ref requestedProps);
      }
      #endregion //DrawAppearance

      #region Drawing

      protected virtual bool DrawsBackground
      {
         get { return true; }
      }

      protected override void DrawBackColor(ref UIElementDrawParams drawParams)
      {
         if (this.DrawsBackground)
            base.DrawBackColor(ref drawParams);
      }

      protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
      {
         if (this.DrawsBackground)
            base.DrawImageBackground(ref drawParams);
      }

      #endregion //Drawing

      #region Mouse Support

      protected virtual bool HandlesMouseDown
      {
         get { return false; }
      }

      protected override void OnMouseEnter()
      {
         // handle mouse enter
         base.OnMouseEnter();

         var control = this.TileView;
         if (control == null)
            return;

         // This push is paired with the pop in OnMouseLeave.
         control.HotTrackStack.Push(this);

         this.OnHotTrackingStatusChanged(true);

         // Dirtying the parent's children makes the hot-tracking change show up at the next
         // layout.
         if (this.parentElement != null)
            this.parentElement.DirtyChildElements(true);
      }

      protected override void OnMouseLeave()
      {
         // handle mouse leave
         base.OnMouseLeave();

         var control = this.TileView;
         if (control == null)
            return;

         var hotTrackStack = control.HotTrackStack;
         // Pops whatever entry is on top, which may not be this element. An empty stack is
         // tolerated.
         var hotTrackingElement = hotTrackStack.Count > 0 ? hotTrackStack.Pop() : null;

         this.OnHotTrackingStatusChanged(false);

         if (this.parentElement != null)
            this.parentElement.DirtyChildElements(true);
      }

      internal virtual void OnHotTrackingStatusChanged(bool isHotTracking)
      {
      }

      protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
      {
         // Only a left press is recorded. OnClick later compares this value with the element's
         // context.
         if (e.Button == MouseButtons.Left)
         {
            var control = this.TileView;
            if (control != null)
               control.lastButtonDownObject = this.PrimaryContext;
         }
         // Base processing and capture always run; elements that handle mouse-down then report
         // the press as handled. The press is still recorded first.
         return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement) ||
            this.HandlesMouseDown;
      }

      /// <summary>
      /// A click turns into OnMouseClick only if the last left press landed on this element's
      /// context. A release over a different element therefore does nothing here.
      /// </summary>
      protected override void OnClick()
      {
         var control = this.TileView;
         if(control != null && 
            control.lastButtonDownObject != null &&
            control.lastButtonDownObject == this.PrimaryContext)
            this.OnMouseClick(MouseButtons.Left);

         base.OnClick();
      }

      internal virtual bool OnMouseClick(MouseButtons button)
      {
         return false;
      }

      #endregion Mouse Support

      #endregion //Base classs overrides

		#region Static Methods

		internal static UIElement Recycle(UIElementsCollection oldElements, Type type, object context = null)
		{
			// Returns an element of the given type, matched on the context when one is given, from
			// the old collection, or null. Callers rebind a returned element or create a new one.
			return UIElement.ExtractExistingElement(oldElements, type, true, context) as UIElement;
		}

		#endregion //Static Methods
	}
}
