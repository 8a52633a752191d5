// Stand-in for the suite's key action mappings (Infragistics.Win.KeyActionMappingsBase and
// KeyActionMappingBase, SpecialKeys) and the UI action notifications (Infragistics.Win.UIActionNotification):
// a control's keys are turned into actions through mappings that each name the key, the action, the
// control states that must be off and on, and the modifier keys that must be off and on.
using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>The modifier keys of a key mapping.</summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 0x1,
		Ctrl = 0x2,
		Alt = 0x4,
		ShiftCtrl = Shift | Ctrl,
		ShiftAlt = Shift | Alt,
		CtrlAlt = Ctrl | Alt,
		All = Shift | Ctrl | Alt,
	}

	/// <summary>One mapping of a key to an action, in the control states and with the modifier keys it applies to.</summary>
	[Serializable]
	public abstract class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		protected KeyActionMappingBase(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode { get { return this.keyCode; } set { this.keyCode = value; } }
		public Enum ActionCode { get { return this.actionCode; } set { this.actionCode = value; } }
		public long StateDisallowed { get { return this.stateDisallowed; } set { this.stateDisallowed = value; } }
		public long StateRequired { get { return this.stateRequired; } set { this.stateRequired = value; } }
		public SpecialKeys SpecialKeysDisallowed { get { return this.specialKeysDisallowed; } set { this.specialKeysDisallowed = value; } }
		public SpecialKeys SpecialKeysRequired { get { return this.specialKeysRequired; } set { this.specialKeysRequired = value; } }

		/// <summary>When the mapping applies, the mappings after it for the same key are not tried.</summary>
		public bool ByPassTrailingActions { get; set; }

		/// <summary>True when the mapping applies to the key in the control state with the modifiers.</summary>
		public bool Matches(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			return this.keyCode == keyCode
				&& (currentState & this.stateDisallowed) == 0
				&& (currentState & this.stateRequired) == this.stateRequired
				&& (specialKeys & this.specialKeysDisallowed) == 0
				&& (specialKeys & this.specialKeysRequired) == this.specialKeysRequired;
		}

		public override string ToString()
		{
			return this.keyCode + " -> " + this.actionCode;
		}
	}

	/// <summary>
	/// A control's key mappings, loaded with the defaults on first use. <see cref="PerformAction"/> runs the
	/// actions of the mappings that apply to a key in the control's state.
	/// </summary>
	[Serializable]
	public abstract class KeyActionMappingsBase : SubObjectsCollectionBase
	{
		private readonly int actionCount;
		private bool mappingsLoaded;
		private ActionStateMappingsCollection actionStateMappings;

		protected KeyActionMappingsBase(int actionCount)
		{
			this.actionCount = actionCount;
		}

		protected override int InitialCapacity
		{
			get { return Math.Max(4, this.actionCount); }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>Adds the default mappings.</summary>
		public abstract void LoadDefaultMappings();

		/// <summary>Loads the default mappings the first time the mappings are used.</summary>
		protected void VerifyMappingsAreLoaded()
		{
			if (this.mappingsLoaded)
				return;
			this.mappingsLoaded = true;
			this.LoadDefaultMappings();
		}

		public int Add(KeyActionMappingBase mapping)
		{
			this.VerifyMappingsAreLoaded();
			return this.InternalAdd(mapping);
		}

		public void Remove(KeyActionMappingBase mapping)
		{
			this.VerifyMappingsAreLoaded();
			this.InternalRemove(mapping);
		}

		public void RemoveAt(int index)
		{
			this.VerifyMappingsAreLoaded();
			this.InternalRemove(index);
		}

		public void Clear()
		{
			this.mappingsLoaded = true;
			this.InternalClear();
		}

		public override void Reset()
		{
			this.InternalClear();
			this.mappingsLoaded = false;
		}

		public KeyActionMappingBase this[int index]
		{
			get
			{
				this.VerifyMappingsAreLoaded();
				return (KeyActionMappingBase)this.GetItem(index);
			}
		}

		public override IEnumerator GetEnumerator()
		{
			this.VerifyMappingsAreLoaded();
			return base.GetEnumerator();
		}

		/// <summary>True when a mapping of the key applies in the state (whatever the modifiers).</summary>
		public bool IsKeyMapped(Keys keyCode, long currentState)
		{
			this.VerifyMappingsAreLoaded();
			foreach (KeyActionMappingBase mapping in this.List)
			{
				if (mapping.KeyCode == keyCode && (currentState & mapping.StateDisallowed) == 0 && (currentState & mapping.StateRequired) == mapping.StateRequired)
					return true;
			}
			return false;
		}

		/// <summary>The modifier keys held down now.</summary>
		public static SpecialKeys CurrentSpecialKeys
		{
			get
			{
				Keys modifiers = Control.ModifierKeys;
				SpecialKeys keys = SpecialKeys.None;
				if ((modifiers & Keys.Shift) != 0) keys |= SpecialKeys.Shift;
				if ((modifiers & Keys.Control) != 0) keys |= SpecialKeys.Ctrl;
				if ((modifiers & Keys.Alt) != 0) keys |= SpecialKeys.Alt;
				return keys;
			}
		}

		/// <summary>
		/// Performs, in order, the actions of the mappings that apply to the key in the state with the modifiers,
		/// through <paramref name="performAction"/>; true when one was performed.
		/// </summary>
		public bool PerformAction(Keys keyCode, long currentState, SpecialKeys specialKeys, Func<Enum, bool, bool, bool> performAction)
		{
			this.VerifyMappingsAreLoaded();
			bool performed = false;
			bool shift = (specialKeys & SpecialKeys.Shift) != 0;
			bool control = (specialKeys & SpecialKeys.Ctrl) != 0;
			foreach (KeyActionMappingBase mapping in this.List.Cast())
			{
				if (!mapping.Matches(keyCode, currentState, specialKeys))
					continue;
				if (this.actionStateMappings != null && !this.actionStateMappings.IsActionAllowed(mapping.ActionCode, currentState))
					continue;
				if (performAction(mapping.ActionCode, shift, control))
					performed = true;
				if (mapping.ByPassTrailingActions)
					break;
			}
			return performed;
		}

		/// <summary>The state each action needs; null when every mapped action may run.</summary>
		protected virtual ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return null;
		}

		protected ActionStateMappingsCollection ActionStateMappings
		{
			get
			{
				if (this.actionStateMappings == null)
					this.actionStateMappings = this.CreateActionStateMappingsCollection();
				return this.actionStateMappings;
			}
		}

		/// <summary>The control states an action needs and may not have.</summary>
		public class ActionStateMapping
		{
			public ActionStateMapping(Enum actionCode, long stateDisallowed, long stateRequired)
			{
				this.ActionCode = actionCode;
				this.StateDisallowed = stateDisallowed;
				this.StateRequired = stateRequired;
			}

			public Enum ActionCode { get; private set; }
			public long StateDisallowed { get; private set; }
			public long StateRequired { get; private set; }
		}

		/// <summary>The action state mappings of a control's actions.</summary>
		public class ActionStateMappingsCollection
		{
			private readonly ActionStateMapping[] mappings;

			public ActionStateMappingsCollection(ActionStateMapping[] mappings)
			{
				this.mappings = mappings ?? new ActionStateMapping[0];
			}

			public bool IsActionAllowed(Enum actionCode, long currentState)
			{
				foreach (ActionStateMapping m in this.mappings)
				{
					if (object.Equals(m.ActionCode, actionCode)
						&& ((currentState & m.StateDisallowed) != 0 || (currentState & m.StateRequired) != m.StateRequired))
						return false;
				}
				return true;
			}
		}
	}

	internal static class ListExtensions
	{
		internal static KeyActionMappingBase[] Cast(this IList list)
		{
			KeyActionMappingBase[] array = new KeyActionMappingBase[list.Count];
			list.CopyTo(array, 0);
			return array;
		}
	}
}

namespace Infragistics.Win.UIActionNotification
{
	/// <summary>The user action behind an event.</summary>
	public enum UIAction
	{
		Unspecified = 0,
		None,
		Mouse,
		MouseDown,
		MouseUp,
		MouseMove,
		MouseClick,
		Click,
		Primary,
		SelectWithLMB,
		ContextMenu,
		Keyboard,
		KeyboardSpace,
		Navigation,
		Expand,
		PanDrag,
		PressAndHold,
		PressAndHoldReleased,
		Code,
	}

	/// <summary>Event arguments that tell the user action behind the event.</summary>
	public class UIActionEventArgs : EventArgs
	{
		private readonly UIAction action;

		public UIActionEventArgs(UIAction action)
		{
			this.action = action;
		}

		public UIAction Action { get { return this.action; } }
	}

	/// <summary>Cancelable event arguments that tell the user action behind the event.</summary>
	public class UIActionCancelableEventArgs : System.ComponentModel.CancelEventArgs
	{
		private readonly UIAction action;

		public UIActionCancelableEventArgs(UIAction action)
		{
			this.action = action;
		}

		public UIAction Action { get { return this.action; } }
	}
}
