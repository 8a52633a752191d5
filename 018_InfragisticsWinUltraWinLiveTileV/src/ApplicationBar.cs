/*
 * Runs the application bar of a live tile view control. It keeps the user's left and right buttons
 * and a set of default buttons, and on each initialization builds a snapshot of the buttons to
 * show. InitializeApplicationBar picks default buttons from the current tile selection, adds the
 * visible custom buttons, raises the control's initializing event and stores the result in
 * lastEventArgs. Layout, keyboard navigation, active-button checks and clicks all read that
 * snapshot. Showing and hiding go through VisibleStateChangeHelper, which drives the control's
 * animation and repaint. A click either drops down the button's value list, with this object as
 * the list's owner, or raises the click event and runs a default button's action; sub-object
 * property changes are re-sourced to this object and forwarded to the control.
 */
using System;
using System.Collections.Generic;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinLiveTileView.UIElements;

using Infragistics.Win;
using Infragistics.Win.UIActionNotification;


namespace Infragistics.Win.UltraWinLiveTileView
{
	[Serializable]
	public class ApplicationBar : SubObjectBase, IPropChangeNotify, ISerializable, IAppearanceSetOwner, IValueListOwner
	{
		#region Constants
		/// <summary>
		/// Pixel height the bar asks for; Height caps it at the control's own height.
		/// </summary>
		internal const int ActualHeight = 88;
		#endregion //Constants

		#region Member Vars
		private UltraLiveTileView				control;
		private bool							visible;
		/// <summary>
		/// Defaults to true, which is why ShouldSerializeShowDefaultButtons reports only the false
		/// case.
		/// </summary>
		private bool							showDefaultButtons = true;

		private ApplicationBarButtonsCollection buttonsLeft;
		private ApplicationBarButtonsCollection buttonsRight;

		private AppearanceHolder				appearanceHolder;
		private ButtonAppearanceSet				buttonAppearance;
		private DefaultApplicationBarButtonsCollection defaultButtons;

		/// <summary>
		/// Button snapshot from the last InitializeApplicationBar that was not cancelled. It is
		/// null before the first one, after a cancelled one, and after Hide or dispose.
		/// PositionElements then lays out nothing, and navigation finds no buttons.
		/// </summary>
		private	ApplicationBarInitializingEventArgs			lastEventArgs;
		/// <summary>
		/// Button whose value list was last dropped down. It is set in DoButtonClick and cleared on
		/// cancel, on close-up, in Hide and on dispose, so it decides which list CommitSelection,
		/// CloseValueList and SelectValueListItem act on.
		/// </summary>
		private ApplicationBarButton			valueListButton;
		/// <summary>
		/// Raw keyboard-focused button. ProcessNavigationKey reads this field directly, while the
		/// ActiveButton getter hides it unless the bar is visible and focused.
		/// </summary>
		private ApplicationBarButton			activeButton;
		#endregion //Member Vars

		#region Constructor
		/// <summary>
		/// The control reference set here is what the appearance, layout and event code all
		/// dereference.
		/// </summary>
		internal ApplicationBar(UltraLiveTileView control)
		{
			this.Initialize(control);
		}

		/// <summary>
		/// Also called after deserialization, because the serialization constructor never sets the
		/// control.
		/// </summary>
		internal void Initialize(UltraLiveTileView control)
		{
			this.control = control;
		}
		#endregion //Constructor

		#region Properties
		internal UltraLiveTileView Control
		{
			get { return this.control; }
		}

		/// <summary>
		/// The getter returns null unless the bar is visible, the control exists and is not
		/// collapsed, and keyboard focus is in the application bar area; the stored field is kept
		/// either way. The setter always accepts null. It silently ignores a non-null button while
		/// the bar is hidden or when the button is not in the current snapshot.
		/// </summary>
		internal ApplicationBarButton ActiveButton
		{
			get
			{
				if (!this.Visible)
					return null;

				if (this.control == null || control.Collapsed || control.KeyboardFocusArea != Internal.KeyboardFocusArea.ApplicationBar)
					return null;

				return this.activeButton;
			}
			set
			{
				if (value != this.activeButton)
				{
					if (null != value)
					{
						if (!this.Visible)
							return;

						if (this.lastEventArgs == null || !this.lastEventArgs.Contains(value))
							return;
					}

					this.activeButton = value;
				}
			}
		}

		/// <summary>
		/// Treats the snapshot as one sequence, left buttons then right buttons. For example, with
		/// no left buttons and right buttons [A, B], A active gives true.
		/// </summary>
		internal bool IsFirstButtonActive
		{
			get
			{
				if (null == this.lastEventArgs || !this.Visible)
					return false;

				var active = this.ActiveButton;
				if (null == active)
					return false;

				if (0 < this.lastEventArgs.ButtonsLeft.Count &&
					this.lastEventArgs.ButtonsLeft[0] == active)
				{
					return true;
				}

				if (0 == this.lastEventArgs.ButtonsLeft.Count &&
					0 < this.lastEventArgs.ButtonsRight.Count &&
					this.lastEventArgs.ButtonsRight[0] == active)
				{
					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Mirror of IsFirstButtonActive: the last right button counts, and the last left button
		/// counts only when the right list is empty. For example, with left [A, B] and no right
		/// buttons, B active gives true.
		/// </summary>
		internal bool IsLastButtonActive
		{
			get
			{
				if (null == this.lastEventArgs || !this.Visible)
					return false;

				var active = this.ActiveButton;
				if (null == active)
					return false;

				var indexLeft = this.lastEventArgs.ButtonsLeft.Count - 1;
				var indexRight = this.lastEventArgs.ButtonsRight.Count - 1;

				if (0 <= indexRight &&
					this.lastEventArgs.ButtonsRight[indexRight] == active)
				{
					return true;
				}

				if (0 == this.lastEventArgs.ButtonsRight.Count && 
					0 <= indexLeft && 
					this.lastEventArgs.ButtonsLeft[indexLeft] == active)
				{
					return true;
				}

				return false;
			}
		}
		#endregion //Properties

		#region Additional TileView Properties

		#region Appearance
		/// <summary>
		/// Both accessors lazily create the holder, subscribe to its change event and attach the
		/// control's shared Appearances collection. Reading the property therefore creates the
		/// holder and needs a non-null control.
		/// </summary>
		[LocalizedDescription("UltraLiveTileView_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.appearanceHolder.Collection == null)
					this.appearanceHolder.Collection = this.control.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.appearanceHolder.Collection == null)
					this.appearanceHolder.Collection = this.control.Appearances;

				// A change notification is raised only when a different appearance is assigned.
				if (value != this.appearanceHolder.Appearance)
				{
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			return this.appearanceHolder != null && this.appearanceHolder.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Resets and notifies only when something would have been serialized, so resetting an
			// untouched appearance raises nothing.
			if (this.ShouldSerializeAppearance())
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
		}

		internal bool HasAppearance
		{
			get { return this.ShouldSerializeAppearance(); }
		}
		#endregion //Appearance

		#region ButtonAppearance
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ButtonAppearanceSet ButtonAppearance
		{
			get
			{
				// Created on first access with this object as owner, which lets it reach the
				// control through IAppearanceSetOwner.
				if (this.buttonAppearance == null)
					this.buttonAppearance = new ButtonAppearanceSet(this);
				return this.buttonAppearance;
			}
		}

		#region ShouldSerializeButtonAppearance/ResetButtonAppearance
		/// <summary>
		/// Returns true if the ButtonAppearance should be serialized
		/// </summary>
		protected internal bool ShouldSerializeButtonAppearance()
		{
			return this.buttonAppearance != null && this.buttonAppearance.ShouldSerialize();
		}
		/// <summary>
		/// Resets the ButtonAppearance to its default settings
		/// </summary>
		protected void ResetButtonAppearance()
		{
			if (this.buttonAppearance != null)
				this.buttonAppearance.Reset();
		}
		#endregion ShouldSerializeButtonAppearance/ResetButtonAppearance
		#endregion //ButtonAppearance

		#region Height
		internal int Height
		{
			get
			{
				// For example, a control 60 pixels tall gives 60, and one 300 pixels tall gives
				// 88.
				Size controlSize = this.control.InternalMetrics.GetControlSize(false);

				return Math.Min(ActualHeight, controlSize.Height);
			}
		}
		#endregion //Height

		#region ButtonsLeft
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ApplicationBarButtonsCollection ButtonsLeft
		{
			get
			{
				if (this.buttonsLeft == null)
					this.buttonsLeft = new ApplicationBarButtonsCollection(this);

				return this.buttonsLeft;
			}
		}

		protected bool ShouldSerializeButtonsLeft()
		{
			// An empty but already-created collection is not serialized.
			return null != this.buttonsLeft && 0 < this.buttonsLeft.Count;
		}

		protected void ResetButtonsLeft()
		{
			if (null != this.buttonsLeft)
				this.buttonsLeft.Clear();
		}
		#endregion //ButtonsLeft

		#region ButtonsRight
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ApplicationBarButtonsCollection ButtonsRight
		{
			get
			{
				if (this.buttonsRight == null)
					this.buttonsRight = new ApplicationBarButtonsCollection(this);

				return this.buttonsRight;
			}
		}

		protected bool ShouldSerializeButtonsRight()
		{
			return null != this.buttonsRight && 0 < this.buttonsRight.Count;
		}

		protected void ResetButtonsRight()
		{
			if (null != this.buttonsRight)
				this.buttonsRight.Clear();
		}
		#endregion //ButtonsRight

		#region DefaultButtons
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public DefaultApplicationBarButtonsCollection DefaultButtons
		{
			get
			{
				if (null == this.defaultButtons)
					this.defaultButtons = new DefaultApplicationBarButtonsCollection(this);

				return this.defaultButtons;
			}
		}

		protected bool ShouldSerializeDefaultButtons()
		{
			return null != this.defaultButtons && this.defaultButtons.ShouldSerialize();
		}

		protected void ResetDefaultButtons()
		{
			if (null != this.defaultButtons)
				this.defaultButtons.Reset();
		}
		#endregion //DefaultButtons



		#region ShowDefaultButtons

		public bool ShowDefaultButtons
		{
			get { return this.showDefaultButtons; }
			set
			{
				if (value != this.showDefaultButtons)
				{
					this.showDefaultButtons = value;

					this.NotifyPropChange(PropertyIds.ShowDefaultButtons);
				}
			}
		}

		protected bool ShouldSerializeShowDefaultButtons()
		{
			// Only the non-default false value needs persisting.
			return false == this.showDefaultButtons;
		}

		protected void ResetShowDefaultButtons()
		{
			// Goes through the setter, so a change notification is raised only if the value was
			// false.
			this.ShowDefaultButtons = true;
		}

		#endregion //ShowDefaultButtons

		#region Visible
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Visible
		{
			get { return this.visible; }
			// Always initializes and animates, with no originating UI action.
			set
			{
				if (value != this.visible)
					this.VisibleStateChangeHelper(value, UIAction.None, true, true);
			}
		}

		/// <summary>
		/// The field is set before InitializeApplicationBar runs. That method then sees the bar as
		/// visible and only repaints instead of calling back in here. The snapshot is built without
		/// entering customize mode. If a handler cancels initialization, the bar is still marked
		/// visible, but with no snapshot it shows no buttons. Animation is skipped when animate is
		/// false or the control has no animation manager.
		/// </summary>
		internal bool VisibleStateChangeHelper(bool value, UIAction action, bool initialize = true, bool animate = true)
		{
			if (value != this.visible)
			{
				this.visible = value;

				if (this.visible && initialize)
					this.InitializeApplicationBar(action, null, false);

				this.NotifyPropChange(PropertyIds.Visible);

				var animationManager = animate ? this.control.AnimationManager : null;
				if (null != animationManager)
				{
					if (this.visible)
						animationManager.ShowAppBar();
					else
						animationManager.HideAppBar();
				}

				this.control.DirtyView(true, true);
			}

			return (value != this.visible);
		}
		#endregion //Visible
		#endregion //Additional TileView Properties

		#region Methods

		#region Private/Internal Methods

		#region IsValueListOpen
		internal Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				// App styling role used to resolve the bar's themed appearance.
				return StyleUtils.GetRole(this.Control, StyleUtils.Role.LiveTileViewApplicationBar);
			}
		}

		internal bool IsValueListOpen
		{
			get
			{
				IValueList valueList = null;
				return this.IsValueListOpenHelper(out valueList);
			}
		}

		/// <summary>
		/// The out parameter receives the list whenever a value-list button is recorded, even if
		/// the list is not dropped down; the return value alone reports that.
		/// </summary>
		internal bool IsValueListOpenHelper(out IValueList valueList)
		{
			valueList = null;

			if (null == this.valueListButton)
				return false;

			valueList = this.valueListButton.ValueList;

			return (null != valueList && valueList.IsDroppedDown);
		}
		#endregion //IsValueListOpen

		#region ProcessNavigationKey
		/// <summary>
		/// Navigates the snapshot as one sequence, left then right, and wraps at both ends. For
		/// example, with three buttons and index 0, Left gives 2. If the current button is not in
		/// the list, IndexOf gives -1: Right then moves to index 0, while Left gives -2 and returns
		/// false. With no buttons, every key returns false. Any other key keeps the same button and
		/// returns true.
		/// </summary>
		internal bool ProcessNavigationKey(Keys keyCode)
		{
			List<ApplicationBarButton> buttons = new List<ApplicationBarButton>();
			if (null != this.lastEventArgs)
			{
				buttons.AddRange(this.lastEventArgs.ButtonsLeft);
				buttons.AddRange(this.lastEventArgs.ButtonsRight);
			}

			int index = buttons.IndexOf(this.activeButton);
			int lastIndex = buttons.Count - 1;

			switch (keyCode)
			{
				case Keys.Home:
					index = 0;
					break;
				case Keys.End:
					index = lastIndex;
					break;
				case Keys.Left:
					index = index == 0 ? lastIndex : index - 1;
					break;
				case Keys.Right:
					index = index == lastIndex ? 0 : index + 1;
					break;
			}

			if (index < 0 || index > lastIndex)
				return false;

			this.activeButton = buttons[index];
			this.DirtyView();

			return true;
		}
		#endregion //ProcessNavigationKey

		#region InitializeApplicationBar
		internal bool InitializeApplicationBar(UIAction action, TileBase context, bool customize = true, bool show = true)
		{
			// Cleared first, so a cancelled initialization leaves no stale snapshot behind.
			this.lastEventArgs = null;

			this.control.FrameManager.StartTimer();

			var args = this.CreateApplicationBarInitializingEventArgs(action, context, customize);

			// Handlers can add or remove buttons in the args, cancel, or change ShowDefaultButtons
			// and EnterCustomizeMode before the snapshot is stored.
			this.control.OnApplicationBarInitializing(args);

			if (args.Cancel)
				return false;

			// If default buttons are hidden then remove them if they haven't been visibly changed.
			if (false == args.ShowDefaultButtons)
				args.RemoveDefaultButtons();

			// TFS#182136 - Do not enter the customize mode until after we have created the args and 
			// firing the ApplicationBarInitializing and potentially changed the selection.
			if (args.EnterCustomizeMode && !this.control.IsCustomizing)
				this.control.EnterExitCustomizeMode(true, action, false);

			// Stored before showing, because VisibleStateChangeHelper and DirtyView trigger
			// layout, which reads the snapshot.
			this.lastEventArgs = args;

			// Passes initialize false so the bar is made visible without building a second
			// snapshot.
			if (show && !this.Visible)
				this.VisibleStateChangeHelper(true, action, false);
			else
				this.DirtyView();

			return true;
		}
		#endregion //InitializeApplicationBar

		#region Hide
		/// <summary>
		/// Clears the selected tiles unless the caller asks to keep them, as DoButtonClick does for
		/// a handled ClearSelection. The snapshot, value-list button and active button are cleared
		/// last, so a later show starts fresh.
		/// </summary>
		internal void Hide(UIAction action, bool clearSelectedTiles = true, bool animate = true)
		{
			this.VisibleStateChangeHelper(false, action, true, animate);

			if (clearSelectedTiles)
				this.control.SelectedTiles.Clear();

			this.lastEventArgs = null;
			this.valueListButton = null;
			this.activeButton = null;
		}
		#endregion //Hide

		#region CreateApplicationBarInitializingEventArgs
		/// <summary>
		/// Default buttons go in first and keep their positions. On the left: Resize, then a
		/// live-tile toggle, then ClearSelection. On the right: Customize. The visible custom
		/// buttons are appended after them in collection order. For example, with two selected
		/// tiles, one of them running live frames, the left side gets Resize, TurnLiveTileOff and
		/// ClearSelection before any custom left buttons.
		/// </summary>
		private ApplicationBarInitializingEventArgs CreateApplicationBarInitializingEventArgs(UIAction action, TileBase tile, bool customize)
		{
			ApplicationBarInitializingEventArgs args = new ApplicationBarInitializingEventArgs(action, tile, this.ShowDefaultButtons);
			args.ButtonsLeft = new VisibleApplicationBarButtonsCollection(this); ;
			args.ButtonsRight = new VisibleApplicationBarButtonsCollection(this); ;
			args.EnterCustomizeMode = customize;

			var selectedtiles = this.control.SelectedTiles;
			var selectedTilesCount = selectedtiles.Count;
			DefaultApplicationBarButton defaultButton = null;

			// Create default buttons first and put them in the respective positions.
			if (this.ShowDefaultButtons)
			{
				// The Customize button is always visible in the ApplicationBar when the control isn't already 
				// in customize mode.
				defaultButton = this.DefaultButtons[DefaultApplicationBarButtonType.Customize];
				if (defaultButton.Visible)
					args.ButtonsRight.Add(defaultButton);

				if (0 < selectedTilesCount)
				{
					// The Resize button is only visible when there is at least one selected tile.
					defaultButton = this.DefaultButtons[DefaultApplicationBarButtonType.Resize];
					if (defaultButton.Visible)
						args.ButtonsLeft.Add(defaultButton);

					var liveTileButton = this.GetDefaultLiveTileButton(selectedtiles);
					if (null != liveTileButton && liveTileButton.Visible)
						args.ButtonsLeft.Add(liveTileButton);

					if (1 < selectedTilesCount)
					{
						// The ClearSelection button is only visible when multiple tiles are selected.
						defaultButton = this.DefaultButtons[DefaultApplicationBarButtonType.ClearSelection];
						if (defaultButton.Visible)
							args.ButtonsLeft.Add(defaultButton);
					}
				}
			}

			// Add the non-default buttons to the args.
			if (null != this.buttonsLeft && 0 < this.buttonsLeft.Count)
			{
				foreach (var button in this.buttonsLeft)
				{
					if (button.Visible)
						args.ButtonsLeft.Add(button);
				}
			}
			if (null != this.buttonsRight && 0 < this.buttonsRight.Count)
			{
				foreach (var button in this.buttonsRight)
				{
					if (button.Visible)
						args.ButtonsRight.Add(button);
				}
			}

			return args;
		}

		// Determines if the TurnLiveTileOn or TurnLiveTileOff button will be displayed, or neither.
		private DefaultApplicationBarButton GetDefaultLiveTileButton(SelectedTilesCollection selectedTiles)
		{
			// Only tiles with more than one frame are counted, since single-frame tiles have
			// nothing to toggle.
			var liveTiles = selectedTiles.LiveTiles;
			int on = 0, off = 0;

			foreach (var liveTile in liveTiles)
			{
				if (liveTile.HasMultipleFrames)
				{
					if (liveTile.FrameChangingEnabled)
						on++;
					else
						off++;
				}
			}

			// For example, a selection of only single-frame tiles gives no toggle button.
			if (0 == on && 0 == off)
				return null;

			// Any tile that is on means the button turns them off.
			if (0 < on)
				return this.DefaultButtons[DefaultApplicationBarButtonType.TurnLiveTileOff];

			return (off > 0) ? 
				this.DefaultButtons[DefaultApplicationBarButtonType.TurnLiveTileOn] : 
				null;
		}
		#endregion //CreateApplicationBarInitializingEventArgs

		#region DirtyView
		/// <summary>
		/// A no-op when the control has no UI element or the bar element is not in the tree.
		/// Dirtying the children makes the next layout call PositionElements again. verifyElements
		/// rebuilds them now, and update repaints the control at once.
		/// </summary>
		private void DirtyView(bool verifyElements = true, bool update = true)
		{
			UIElement uiElement = this.control.UIElement;

			if (null == uiElement)
				return;

			ApplicationBarUIElement appBarElement = uiElement.GetDescendant(typeof(ApplicationBarUIElement)) as ApplicationBarUIElement;

			if (null != appBarElement)
			{
				appBarElement.DirtyChildElements();

				if (verifyElements)
					appBarElement.VerifyChildElements();
				if (update)
					this.control.Update();
			}
		}
		#endregion //DirtyView
		
		#endregion //Private/Internal Methods 

		#region Base Overrides
		/// <summary>
		/// Invoked when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Disposes the three owned button collections and drops the transient references, so
			// stale buttons cannot be clicked or navigated after disposal.
			base.OnDispose();

			if (null != this.buttonsLeft)
			{
				this.buttonsLeft.Dispose();
				this.buttonsLeft = null;
			}

			if (null != this.buttonsRight)
			{
				this.buttonsRight.Dispose();
				this.buttonsRight = null;
			}

			if (null != this.defaultButtons)
			{
				this.defaultButtons.Dispose();
				this.defaultButtons = null;
			}

			this.lastEventArgs = null;
			this.valueListButton = null;
			this.activeButton = null;
		}
		#endregion //Base Overrides
		#endregion //Methods

		#region Infragistics Internal



		#region ShouldSerialize/Reset

		/// <summary>
		/// Covers every persisted property plus the base Tag. Visible is not included.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return	this.ShouldSerializeAppearance()		||
					this.ShouldSerializeButtonAppearance()	||
					this.ShouldSerializeButtonsLeft()		||
					this.ShouldSerializeButtonsRight()		||
					this.ShouldSerializeDefaultButtons()	||
					this.ShouldSerializeShowDefaultButtons()||
					this.ShouldSerializeTag();
		}

		/// <summary>
		/// Each reset call raises its own change notification where it applies.
		/// </summary>
		internal void Reset()
		{
			this.ResetAppearance();
			this.ResetButtonAppearance();
			this.ResetButtonsLeft();
			this.ResetButtonsRight();
			this.ResetDefaultButtons();
			this.ResetShowDefaultButtons();
			base.ResetTag();
		}

		#endregion //ShouldSerialize/Reset

		#endregion //Infragistics Internal






		#region PositionElements
		/// <summary>
		/// Left buttons are placed left to right from the parent's X. Right buttons are placed
		/// right to left from bounds.Right, less a 2-pixel border allowance. boundsLeft starts at
		/// bounds.Right and, after each left button, moves to that button's right edge. This stops
		/// left buttons at the right edge and stops right buttons before they overlap the left
		/// ones. For example, with buttons 50 wide and bounds 0 to 400, two left buttons sit at 0
		/// and 50, and boundsLeft becomes 100. The first right button sits at 348.
		/// </summary>
		internal void PositionElements(ApplicationBarUIElement parent, UIElementsCollection recycled, Rectangle bounds)
		{
			var control = this.Control;
			if (null == this.lastEventArgs)
				return;

			var leftButtons = this.lastEventArgs.ButtonsLeft;
			var rightButtons = this.lastEventArgs.ButtonsRight;
			var buttonSize = control.Metrics.ApplicationBarButtonSize;
			var y = bounds.Top;
			var boundsLeft = bounds.Right;
			var parentRect = parent.Rect;
			const int excessButtonWidth = 2; // 2 instead of 1 because each button has a 1px border 

			// Loop twice, once for the left set of buttons once for the right set.
			for (int i = 1; i <= 2; i++)
			{
				// With no visible left buttons, the right buttons may use the full width down to
				// bounds.Left.
				if (leftButtons.VisibleCount == 0)
					boundsLeft = bounds.Left;

				var buttons = (1 == i) ? leftButtons : rightButtons;

				for (int j = 0; j < buttons.Count; j++)
				{
					var button = buttons[j];
					if (button.VisibleResolved)
					{
						// Determine the x-position of the next button.
						var x = (1 == i) ? buttonSize.Width * j : bounds.Right - ((buttonSize.Width * (j + 1)) + excessButtonWidth);
						x += parentRect.X;

						// Verify that the rect that will be used for the button is still inside the remaining bounds.
						if ((1 == i && x > boundsLeft) ||
							(2 == i && x < boundsLeft))
							break;

						if (1 == i)
							boundsLeft = x + buttonSize.Width;

						Rectangle rect = new Rectangle(x, y, buttonSize.Width, buttonSize.Height);
						// Reuses a recycled button element when one is available, and re-binds it
						// to the current button, instead of allocating a new one each layout.
						ApplicationBarButtonUIElement el = UIElementBase.Recycle(recycled, typeof(ApplicationBarButtonUIElement), null) as ApplicationBarButtonUIElement;

						if (null == el)
							el = new ApplicationBarButtonUIElement(parent, button);
						else
							el.Initialize(button);

						el.Rect = rect;
						parent.ChildElements.Add(el);
					}
				}
			}
		}
		#endregion PositionElements

		#region DoButtonClick
		/// <summary>
		/// Uses the ActiveButton property, so this returns false when the bar is hidden, unfocused
		/// or has no active button.
		/// </summary>
		internal bool DoButtonClick(UIAction action)
		{
			return this.DoButtonClick(this.ActiveButton, action);
		}

		/// <summary>
		/// Returns false when the button has no UI element, for example when PositionElements
		/// dropped it for lack of room.
		/// </summary>
		internal bool DoButtonClick(ApplicationBarButton button, UIAction action)
		{
			if (null == button)
				return false;

			UIElement element = this.control.UIElement;
			var uiElement = null != element ? element.GetDescendant(typeof(ApplicationBarUIElement)) as ApplicationBarUIElement : null;
			var buttonElement = null != uiElement ? uiElement.GetDescendant(typeof(ApplicationBarButtonUIElement), button) as ApplicationBarButtonUIElement : null;

			if(null == buttonElement)
				return false;

			return this.DoButtonClick(buttonElement, action);
		}

		/// <summary>
		/// Value-list buttons drop their list down. Other buttons raise the click event and then
		/// hide the bar. Both paths return true unless the value-list event is cancelled or the
		/// drop-down itself fails.
		/// </summary>
		internal bool DoButtonClick(ApplicationBarButtonUIElement buttonElement, UIAction action)
		{
			if (null == buttonElement)
				return false;

			var control = this.Control;
			var button = buttonElement.Button;
			var valueList = button.ValueList;
			var retValue = true;

			// If the button has a valuelist throw the ValueListDisplaying event and then display it. 
			if (null != valueList)
			{
				// Recorded before the event is raised, so owner callbacks and appearance
				// resolution during display can find the list.
				this.valueListButton = button;

				int selectedIndex;
				string selectedValueKey;
				button.InitializeDefaultValueList(out selectedIndex, out selectedValueKey);

				var eventArgs = new ApplicationBarButtonValueListDisplayingEventArgs(action, button);
				
				this.control.RaiseEvent(UltraLiveTileViewEventIds.ApplicationBarButtonValueListDisplaying, eventArgs);

				if (eventArgs.Cancel)
				{
					this.valueListButton = null;
					valueList = null;

					return false;
				}

				// Re-reads the button's list, so a handler can replace it or fill it during the
				// displaying event.
				if (0 < button.ValueList.ValueListItems.Count)
				{
					var location = this.GetValueListScreenLocation(buttonElement.Rect, valueList);
					var reducedWidth = buttonElement.Rect.Size.Width - 2; // Take about 1 to the right and left each to account for the 1px border around each button.
					// A height of 1 is passed, and only the location and the width, trimmed by the
					// 2-pixel border, come from the button.
					Rectangle bounds = new Rectangle(location, new Size(reducedWidth, 1));
					IValueList iValueList = valueList;

					iValueList.Activate(this);
					return iValueList.DropDown(bounds, selectedIndex, selectedValueKey);
				}

				// TFS#188512 - We still want to return true even if the selected value list has no items.
				return true;
			}
			else if (null == valueList) // If not then raise the ApplicationBarButtonClick event.
			{
				var eventArgs = new ApplicationBarButtonClickEventArgs(action, button);

				this.control.RaiseEvent(UltraLiveTileViewEventIds.ApplicationBarButtonClick, eventArgs);

				var defaultButton = button as DefaultApplicationBarButton;

				// An unhandled click runs a default button's built-in action. A handled
				// ClearSelection sets retValue false, so Hide keeps the current tile selection.
				if (false == eventArgs.Handled)
				{
					if(null != defaultButton)
						defaultButton.DoDefaultAction(this, action);
				}
				else if (null != defaultButton && defaultButton.ButtonType == DefaultApplicationBarButtonType.ClearSelection)
					retValue = false;

				// The bar is hidden after every plain button click, whether handled or not.
				this.Hide(action, retValue);
			}

			return true;
		}
		#endregion // DoButtonClick
		
		#region GetValueList




		/// <summary>
		/// Rows shown are capped by MaxDropDownItems, plus 4 pixels of padding. For example, 10
		/// items, a maximum of 8 and 20-pixel rows give 164.
		/// </summary>
		private int GetValueListHeight(ValueList vl)
		{
			int itemCount = Math.Min(vl.ValueListItems.Count, vl.MaxDropDownItems);
			int itemHeight = this.Control.InternalMetrics.GetItemHeight(vl);
			int size = itemCount * itemHeight;

			// This is the height padding that will be added to the itemHeights
			size += 4;

			return size;
		}

		/// <summary>
		/// Places the list so that it ends at the button's top edge, 2 pixels in from its left. For
		/// example, a button at screen (100, 500) with a 164-pixel list gives (102, 336).
		/// </summary>
		private Point GetValueListScreenLocation(Rectangle buttonBounds, ValueList vl)
		{
			Rectangle bounds = this.control.RectangleToScreen(buttonBounds);
			int height = this.GetValueListHeight(vl);

			bounds.Offset(2, height * -1);

			return bounds.Location;
		}
		#endregion // GetValueList

		#region CloseValueList
		/// <summary>
		/// Returns false when no list is dropped down, so callers can let the key fall through to
		/// other handling.
		/// </summary>
		internal bool CloseValueList(UIAction action)
		{
			IValueList vl = null;

			if (false == this.IsValueListOpenHelper(out vl))
				return false;

			vl.CloseUp();
			return true;
		}
		#endregion CloseValueList

		#region SelectValueListItem
		/// <summary>
		/// Returns false only when no value-list button is recorded. Unrecognized actions still
		/// return true after the debug failure. Committing closes the list and hides the bar.
		/// </summary>
		internal bool SelectValueListItem(UltraLiveTileViewAction action, UIAction uiAction)
		{
			var valueList = (null != this.valueListButton) ? this.valueListButton.ValueList : null;
			var value = valueList as IValueList;

			if (null == value)
				return false;

			switch (action)
			{
				case UltraLiveTileViewAction.SelectNextValueListItem:
				case UltraLiveTileViewAction.SelectPreviousValueListItem:
				{
					var previous = action == UltraLiveTileViewAction.SelectPreviousValueListItem;
					value.MoveNextItemPreviousItem(previous);
					break;
				}

				case UltraLiveTileViewAction.SelectFirstValueListItem:
				case UltraLiveTileViewAction.SelectLastValueListItem:
				{
					var last = action == UltraLiveTileViewAction.SelectLastValueListItem;
					value.MoveFirstItemLastItem(last);
					break;
				}

				case UltraLiveTileViewAction.CommitValueListItemSelection:
				{
					this.CommitSelection(true, true, uiAction);
					break;
				}

				default:
					TileViewUtilities.DebugFail_UnrecognizedConstant(typeof(UltraLiveTileViewAction), action.ToString());
					break;
			}

			return true;
		}

		/// <summary>
		/// Does nothing when no list is recorded or nothing is selected (index -1). The
		/// selected-item event runs first, and the button's own handling applies only when the
		/// event is not handled. Closing the list before Hide keeps the close-up callback ahead of
		/// the bar's state reset. Hide uses its default and clears the selected tiles.
		/// </summary>
		internal void CommitSelection(bool closeValueList, bool hideApplicationBar, UIAction action)
		{
			var valueList = (null != this.valueListButton) ? this.valueListButton.ValueList : null;

			if (null == valueList)
				return;

			var index = valueList.SelectedIndex;

			if (-1 == index)
				return;

			var valueListItem = valueList.ValueListItems[index];

			var eventArgs = new ApplicationBarButtonValueListItemSelectedEventArgs(this.valueListButton, valueListItem, action);

			this.control.RaiseEvent(UltraLiveTileViewEventIds.ApplicationBarButtonValueListItemSelected, eventArgs);

			if (false == eventArgs.Handled)
				this.valueListButton.OnValueListItemSelected(valueListItem);

			if (closeValueList)
				((IValueList)valueList).CloseUp();

			if (hideApplicationBar)
				this.Hide(UIAction.None);
		}
		#endregion // SelectValueListItem



		#region Serialization

		#region Constructor
		/// <summary>
		/// Unknown entry names are ignored, and missing entries leave the field defaults. Each
		/// restored collection and appearance set is re-bound to this owner with Initialize. The
		/// control stays null until Initialize(control) is called, so nothing that touches the
		/// control may run before then.
		/// </summary>
		protected ApplicationBar(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnumerator = info.GetEnumerator();

			while (infoEnumerator.MoveNext())
			{
				SerializationEntry entry = infoEnumerator.Current;

				#region Switch Statement

				switch (entry.Name)
				{
					case "Appearance":
						this.appearanceHolder = Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null) as AppearanceHolder;
						break;
					case "ButtonAppearance":
						this.buttonAppearance = Utils.DeserializeProperty(entry, typeof(ButtonAppearanceSet), null) as ButtonAppearanceSet;
						this.buttonAppearance.Initialize(this);
						break;
					case "DefaultButtons":
						this.defaultButtons = (DefaultApplicationBarButtonsCollection)Utils.DeserializeProperty(entry, typeof(DefaultApplicationBarButtonsCollection), null);
						this.defaultButtons.Initialize(this);
						break;
					case "ButtonsLeft":
						this.buttonsLeft = (ApplicationBarButtonsCollection)Utils.DeserializeProperty(entry, typeof(ApplicationBarButtonsCollection), null);
						this.buttonsLeft.Initialize(this);
						break;
					case "ButtonsRight":
						this.buttonsRight = (ApplicationBarButtonsCollection)Utils.DeserializeProperty(entry, typeof(ApplicationBarButtonsCollection), null);
						this.buttonsRight.Initialize(this);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), false);
						break;
					case "ShowDefaultButtons":
						this.showDefaultButtons = (bool)Utils.DeserializeProperty(entry, typeof(bool), true);
						break;
				}

				#endregion // Switch Statement
			}

		}
		#endregion Constructor

		#region GetObjectData
		/// <summary>
		/// Writes only the properties whose ShouldSerialize check passes, using the same entry
		/// names the serialization constructor switches on.
		/// </summary>
		protected virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if (this.ShouldSerializeButtonAppearance())
				Utils.SerializeProperty(info, "ButtonAppearance", this.buttonAppearance);

			if (this.ShouldSerializeButtonsLeft())
				Utils.SerializeProperty(info, "ButtonsLeft", this.buttonsLeft);

			if (this.ShouldSerializeButtonsRight())
				Utils.SerializeProperty(info, "ButtonsRight", this.buttonsRight);

			if (this.ShouldSerializeDefaultButtons())
				Utils.SerializeProperty(info, "DefaultButtons", this.defaultButtons);

			if (this.ShouldSerializeShowDefaultButtons())
				Utils.SerializeProperty(info, "ShowDefaultButtons", this.showDefaultButtons);
		}

		void ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion GetObjectData

		#endregion //Serialization

		#region IPropChangeNotify Overrides
		/// <summary>
		/// Both overrides funnel changes into RaisePropChange, so the control hears about them with
		/// this object as source.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			base.OnSubObjectPropChanged(propChange);

			IPropChangeNotify notifier = this;
			notifier.RaisePropChange(propChange);
		}
		#endregion //IPropChangeNotify Overrides

		protected override void OnObjectPropChanged( PropChangeInfo propChange )
		{
			base.OnObjectPropChanged (propChange);

			IPropChangeNotify notifier = this;
			notifier.RaisePropChange(propChange);
		}

		#region IPropChangeNotify Members

		/// <summary>
		/// Maps the change's source to the matching property id. A change from the appearance
		/// counts only when the holder has an appearance and the source is its root appearance, and
		/// an unmatched source maps to None. Changes from sub-objects are wrapped in a new change
		/// info with this object as source and the original nested inside. All changes are then
		/// passed to the control.
		/// </summary>
		void IPropChangeNotify.RaisePropChange(PropChangeInfo pci)
		{
			object source = null != pci ? pci.Source : null;
			PropertyIds triggerId = PropertyIds.None;

			if (source == this.buttonsLeft)
				triggerId = PropertyIds.ButtonsLeft;

			else if (source == this.buttonsRight)
				triggerId = PropertyIds.ButtonsRight;

			else if (source == this.defaultButtons)
				triggerId = PropertyIds.DefaultButtons;

			else if (source == this.buttonAppearance)
				triggerId = PropertyIds.ButtonAppearance;

			else if (null != this.appearanceHolder && this.appearanceHolder.HasAppearance && source == this.appearanceHolder.RootAppearance)
				triggerId = PropertyIds.Appearance;
			
			// If the change did not originate from this object, 
			// then raise a new PropChangeInfo with this as the source
			if (source != this)
			{
				TileViewUtilities.VerifyPropChange(this, triggerId, pci);

				pci = new PropChangeInfo(this, triggerId, pci);
			}


			IPropChangeNotify notifier = this.control as IPropChangeNotify;
			notifier.RaisePropChange(pci);
		}

		#endregion

		#region IAppearanceSetOwner Members

		UltraLiveTileView IAppearanceSetOwner.Control
		{
			get
			{
				return this.Control;
			}
		}

		Infragistics.Win.AppearancesCollection IAppearanceSetOwner.Appearances
		{
			get
			{
				return this.Control.Appearances;
			}
		}
		#endregion

		#region IValueListOwner Members
		System.Windows.Forms.Control IValueListOwner.Control
		{
			get 
			{
				return this.Control;
			}
		}

		EmbeddableElementDisplayStyle IValueListOwner.DisplayStyle
		{
			get
			{
				return EmbeddableElementDisplayStyle.Office2003;
			}
		}

		System.Windows.Forms.Control IValueListOwner.EditControl
		{
			get
			{
				return null;
			}
		}

		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// The list is shown as a pick-only drop-down, with no text editing.
		/// </summary>
		bool IValueListOwner.IsDropDownList
		{
			get
			{
				return true;
			}
		}

		void IValueListOwner.OnCloseUp()
		{
			// Clearing this makes IsValueListOpen false and turns later commits and closes into
			// no-ops.
			this.valueListButton = null;
		}

		void IValueListOwner.OnListGotFocus()
		{
		}

		void IValueListOwner.OnSelectedItemChanged()
		{
		}

		void IValueListOwner.OnSelectionChangeCommitted()
		{
			// Called when the user commits by mouse. The list is not closed here, but the bar is
			// hidden.
			this.CommitSelection(false, true, UIAction.MouseClick);
		}

		void IValueListOwner.ResolveValueListAppearance(ref AppearanceData appearance, AppearancePropFlags flags)
		{
			// Passes null to the appearance manager when no value-list button is recorded.
			var valueList = (null != this.valueListButton) ? this.valueListButton.ValueList : null;

			this.Control.AppearanceManager.ResolveValueListAppearance(valueList, ref appearance, ref flags);
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarLook IValueListOwner.ScrollBarLook
		{
			get
			{
				return this.Control.ScrollBarLook;
			}
		}

		Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle IValueListOwner.ScrollBarViewStyle
		{
			get
			{
				return this.Control.ScrollBarLook.ViewStyle;
			}
		}

		Size IValueListOwner.SizeOfImages
		{
			get
			{
				// TFS#189034 - We aren't specifying images in the valuelist so the ImageList is null
				// which means accessing the SizeOfImages property on the valuelist will throw.
				return new Size(16, 16);
			}
		}

		IUltraControl IValueListOwner.UltraControl
		{
			get
			{
				return this.Control;
			}
		}

		ValueListsCollection IValueListOwner.ValueLists
		{
			get
			{
				// We don't need this list because we don't want to track any selected values
				return null;
			}
		}
		#endregion
	}
}
