using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>A key that performs a menu action in the menu states it requires and not in those it disallows.</summary>
	public class UltraRadialMenuKeyActionMapping : KeyActionMappingBase
	{
		public UltraRadialMenuKeyActionMapping(Keys keyCode, UltraRadialMenuAction actionCode, UltraRadialMenuStates stateDisallowed, UltraRadialMenuStates stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}
	}

	/// <summary>The menu's key mappings: arrows move between tools, Enter/Space click, Escape backs out or closes.</summary>
	public class UltraRadialMenuKeyActionMappings : KeyActionMappingsBase
	{
		public UltraRadialMenuKeyActionMappings()
			: base(Enum.GetValues(typeof(UltraRadialMenuAction)).Length)
		{
		}

		public override void LoadDefaultMappings()
		{
			const UltraRadialMenuStates none = UltraRadialMenuStates.None;
			const UltraRadialMenuStates expanded = UltraRadialMenuStates.Expanded;
			const UltraRadialMenuStates gauge = UltraRadialMenuStates.NumericGaugeTool;
			const UltraRadialMenuStates list = UltraRadialMenuStates.ListTool;

			// Arrows move between tools only while expanded and while neither a list nor a gauge
			// state holds; Alt is excluded so Alt+arrow reaches DrillDown and NavigateBack.
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Right, UltraRadialMenuAction.NextItem, list | gauge, expanded, SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Down, UltraRadialMenuAction.NextItem, list | gauge, expanded, SpecialKeys.Alt, 0));
			// Tab without Shift goes forward; the Tab mapping below requires Shift and goes back.
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Tab, UltraRadialMenuAction.NextItem, list, expanded, SpecialKeys.Shift | SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Left, UltraRadialMenuAction.PreviousItem, list | gauge, expanded, SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Up, UltraRadialMenuAction.PreviousItem, list | gauge, expanded, SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Tab, UltraRadialMenuAction.PreviousItem, list, expanded, SpecialKeys.Alt, SpecialKeys.Shift));
			// In the gauge state the arrows adjust the value instead; NextItem and PreviousItem
			// disallow that state, so the two sets never both match.
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Right, UltraRadialMenuAction.IncrementNumericGauge, list, gauge, SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Up, UltraRadialMenuAction.IncrementNumericGauge, list, gauge, SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Left, UltraRadialMenuAction.DecrementNumericGauge, list, gauge, SpecialKeys.Alt, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Down, UltraRadialMenuAction.DecrementNumericGauge, list, gauge, SpecialKeys.Alt, 0));
			// Enter and Space click the active tool, but not while the center button is active;
			// there Enter toggles expansion and Space does nothing.
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Enter, UltraRadialMenuAction.ClickCurrentItem, UltraRadialMenuStates.CenterButtonActive | list, expanded | UltraRadialMenuStates.ActiveTool, SpecialKeys.All, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Space, UltraRadialMenuAction.ClickCurrentItem, UltraRadialMenuStates.CenterButtonActive | list, expanded | UltraRadialMenuStates.ActiveTool, SpecialKeys.All, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Enter, UltraRadialMenuAction.ToggleExpansion, list, UltraRadialMenuStates.CenterButtonActive, SpecialKeys.All, 0));
			// All & ~Alt disallows every modifier except Alt, which is required: only a bare
			// Alt+Right drills down.
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Right, UltraRadialMenuAction.DrillDown, list, expanded | UltraRadialMenuStates.CanDrillDown, SpecialKeys.All & ~SpecialKeys.Alt, SpecialKeys.Alt));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Left, UltraRadialMenuAction.NavigateBack, list, expanded | UltraRadialMenuStates.CanNavigateBack, SpecialKeys.All & ~SpecialKeys.Alt, SpecialKeys.Alt));
			// The three Escape mappings exclude one another by state: back when it can navigate
			// back, collapse when expanded but it cannot, close when not expanded.
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Escape, UltraRadialMenuAction.NavigateBack, list, expanded | UltraRadialMenuStates.CanNavigateBack, SpecialKeys.All, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Escape, UltraRadialMenuAction.Collapse, list | UltraRadialMenuStates.CanNavigateBack, expanded, SpecialKeys.All, 0));
			this.Add(new UltraRadialMenuKeyActionMapping(Keys.Escape, UltraRadialMenuAction.Close, expanded | list, none, SpecialKeys.All, 0));
		}
	}
}
