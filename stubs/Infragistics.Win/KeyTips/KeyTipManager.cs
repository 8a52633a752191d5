// Stand-in for the suite's key tips (Infragistics.Win.KeyTips): the letters shown over a control's items
// when Alt is pressed; typing a tip's letters activates its item, an item that opens a container shows
// that container's tips one level down, and Esc goes back up a level (hiding the tips at the top).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.KeyTips
{
	/// <summary>An item that shows a key tip.</summary>
	public interface IKeyTipProvider
	{
		/// <summary>Performs the item's action; true when the key tips should be hidden afterwards.</summary>
		bool Activate();
		bool Equals(IKeyTipProvider provider);
		/// <summary>The container whose tips show once the item is activated (null: none).</summary>
		IKeyTipContainer GetContainer();
		ContentAlignment Alignment { get; }
		string AutoGeneratePrefix { get; }
		string Caption { get; }
		bool DeactivateParentContainersOnActivate { get; }
		bool IsEnabled { get; }
		bool IsVisible { get; }
		/// <summary>The tip's letters (empty: generated from the prefix, or the caption's first letter).</summary>
		string KeyTipValue { get; }
		/// <summary>Where the tip shows, in the owning control's client coordinates.</summary>
		Point Location { get; }
		char Mnemonic { get; }
		Control OwningControl { get; }
	}

	/// <summary>A set of key tip providers shown together.</summary>
	public interface IKeyTipContainer
	{
		IEnumerable<IKeyTipProvider> GetKeyTipProviders();
	}

	/// <summary>The object the key tips are shown for; it is told when they are shown and hidden.</summary>
	public interface IKeyTipOwner
	{
		void OnKeyTipsShown();
		void OnKeyTipsHidden();
	}

	public class KeyTipManager : IDisposable
	{
		private readonly IKeyTipOwner owner;
		private readonly Stack<IKeyTipContainer> containers = new Stack<IKeyTipContainer>();
		private readonly List<System.Windows.Forms.ToolTip> shownTips = new List<System.Windows.Forms.ToolTip>();
		private Dictionary<string, IKeyTipProvider> currentTips;
		private Timer pendingTimer;
		private string typed = string.Empty;

		public KeyTipManager(IKeyTipContainer rootContainer, IKeyTipOwner owner)
		{
			this.RootContainer = rootContainer;
			this.owner = owner;
		}

		public IKeyTipContainer RootContainer { get; private set; }

		/// <summary>True while key tips are shown.</summary>
		public bool IsActive
		{
			get { return this.containers.Count > 0; }
		}

		/// <summary>True while waiting to show the key tips (after Alt was pressed).</summary>
		public bool IsShowPending
		{
			get { return this.pendingTimer != null && this.pendingTimer.Enabled; }
		}

		/// <summary>0 for the root container's tips, 1 for the tips of a container opened from them, and so on.</summary>
		public int CurrentContainerLevel
		{
			get { return Math.Max(0, this.containers.Count - 1); }
		}

		/// <summary>The tips currently shown, by their letters.</summary>
		public IDictionary<string, IKeyTipProvider> CurrentKeyTips
		{
			get { return this.currentTips ?? new Dictionary<string, IKeyTipProvider>(); }
		}

		public void ShowKeyTips()
		{
			this.StopPending();
			if (this.RootContainer == null)
				return;
			this.HideTipWindows();
			this.containers.Clear();
			this.ShowContainer(this.RootContainer);
			if (this.owner != null)
				this.owner.OnKeyTipsShown();
		}

		/// <summary>Shows the key tips after a short delay, unless a key is typed first.</summary>
		public void ShowKeyTipsAfterDelay()
		{
			if (this.pendingTimer == null)
			{
				this.pendingTimer = new Timer();
				this.pendingTimer.Interval = 400;
				this.pendingTimer.Tick += (s, e) => this.ShowKeyTips();
			}
			this.pendingTimer.Stop();
			this.pendingTimer.Start();
		}

		/// <summary>A key typed while the tips are pending shows them at once and processes the key; true when it matched a tip.</summary>
		public bool ProcessKeyDuringPendingShow(char key)
		{
			if (!this.IsShowPending)
				return false;
			this.ShowKeyTips();
			return this.ProcessKey(key);
		}

		/// <summary>Adds the key to the letters typed; a whole tip typed activates its item. True when the key belongs to a tip.</summary>
		public bool ProcessKey(char key)
		{
			if (!this.IsActive || this.currentTips == null)
				return false;

			string candidate = this.typed + char.ToUpperInvariant(key);
			IKeyTipProvider provider;
			if (this.currentTips.TryGetValue(candidate, out provider))
			{
				this.typed = string.Empty;
				this.Activate(provider);
				return true;
			}

			foreach (string tip in this.currentTips.Keys)
			{
				if (tip.StartsWith(candidate, StringComparison.Ordinal))
				{
					this.typed = candidate;
					return true;
				}
			}
			return false;
		}

		/// <summary>Esc: clears the letters typed, else goes up a level, hiding the tips at the top.</summary>
		public void ProcessEscKey()
		{
			if (this.typed.Length > 0)
			{
				this.typed = string.Empty;
				return;
			}
			if (this.containers.Count <= 1)
			{
				this.HideKeyTips();
				return;
			}
			this.containers.Pop();
			IKeyTipContainer parent = this.containers.Pop();
			this.ShowContainer(parent);
		}

		public void HideKeyTips()
		{
			this.StopPending();
			bool wasActive = this.IsActive;
			this.HideTipWindows();
			this.containers.Clear();
			this.currentTips = null;
			this.typed = string.Empty;
			if (wasActive && this.owner != null)
				this.owner.OnKeyTipsHidden();
		}

		/// <summary>Hides the tips if shown or pending; true when there was something to hide.</summary>
		public bool TryHideKeyTips()
		{
			if (!this.IsActive && !this.IsShowPending)
				return false;
			this.HideKeyTips();
			return true;
		}

		private void Activate(IKeyTipProvider provider)
		{
			if (!provider.IsEnabled)
				return;
			IKeyTipContainer container = provider.GetContainer();
			bool hide = provider.Activate();
			if (container != null && !hide)
			{
				if (provider.DeactivateParentContainersOnActivate)
					this.containers.Clear();
				this.ShowContainer(container);
			}
			else if (hide)
				this.HideKeyTips();
		}

		private void ShowContainer(IKeyTipContainer container)
		{
			this.HideTipWindows();
			this.containers.Push(container);
			this.typed = string.Empty;
			this.currentTips = AssignKeyTips(container.GetKeyTipProviders());

			foreach (KeyValuePair<string, IKeyTipProvider> pair in this.currentTips)
			{
				Control control = pair.Value.OwningControl;
				if (control == null || !control.IsHandleCreated)
					continue;
				System.Windows.Forms.ToolTip tip = new System.Windows.Forms.ToolTip();
				tip.Show(pair.Key, control, pair.Value.Location);
				this.shownTips.Add(tip);
			}
		}

		/// <summary>
		/// The tips of the visible providers: each its own value (upper case), else its prefix and a number,
		/// else its mnemonic or the first letter of its caption; a value already taken gets a number added.
		/// </summary>
		public static Dictionary<string, IKeyTipProvider> AssignKeyTips(IEnumerable<IKeyTipProvider> providers)
		{
			Dictionary<string, IKeyTipProvider> tips = new Dictionary<string, IKeyTipProvider>();
			Dictionary<string, int> prefixCounts = new Dictionary<string, int>();
			if (providers == null)
				return tips;

			foreach (IKeyTipProvider provider in providers)
			{
				if (!provider.IsVisible)
					continue;
				string tip = (provider.KeyTipValue ?? string.Empty).ToUpperInvariant();
				if (tip.Length == 0)
				{
					string prefix = provider.AutoGeneratePrefix;
					if (string.IsNullOrEmpty(prefix))
						prefix = provider.Mnemonic != '\0' ? provider.Mnemonic.ToString()
							: !string.IsNullOrEmpty(provider.Caption) ? provider.Caption.Substring(0, 1) : "K";
					prefix = prefix.ToUpperInvariant();
					int count;
					prefixCounts.TryGetValue(prefix, out count);
					tip = count == 0 && !tips.ContainsKey(prefix) ? prefix : prefix + (count + 1);
					prefixCounts[prefix] = count + 1;
				}
				string unique = tip;
				for (int n = 1; tips.ContainsKey(unique); n++)
					unique = tip + n;
				tips.Add(unique, provider);
			}
			return tips;
		}

		private void HideTipWindows()
		{
			foreach (System.Windows.Forms.ToolTip tip in this.shownTips)
				tip.Dispose();
			this.shownTips.Clear();
		}

		private void StopPending()
		{
			if (this.pendingTimer != null)
				this.pendingTimer.Stop();
		}

		public void Dispose()
		{
			this.HideKeyTips();
			if (this.pendingTimer != null)
				this.pendingTimer.Dispose();
			this.pendingTimer = null;
		}
	}
}
