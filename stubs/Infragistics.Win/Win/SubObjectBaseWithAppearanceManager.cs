// Stand-in for the suite's sub-object with appearances (Infragistics.Win.SubObjectBaseWithAppearanceManager):
// a sub-object whose appearance properties, one per property id its class names, live in an appearance
// manager that creates them on demand, passes their changes on
// under their property id, and saves and loads them.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	[Serializable]
	public abstract class SubObjectBaseWithAppearanceManager : SubObjectBase, ISerializable
	{
		[NonSerialized]
		private AppearanceManagerBase appearanceManager;
		private Dictionary<int, AppearanceBase> loadedAppearances;

		protected SubObjectBaseWithAppearanceManager(AppearancesCollection appearances)
		{
			this.Initialize(appearances);
		}

		/// <summary>Deserialization constructor: reads the appearances (entries named "Appearance" + property id) and the tag.</summary>
		protected SubObjectBaseWithAppearanceManager(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				int id;
				if (entry.Name.StartsWith("Appearance", StringComparison.Ordinal) && entry.Value is AppearanceBase
					&& int.TryParse(entry.Name.Substring("Appearance".Length), out id))
				{
					if (this.loadedAppearances == null)
						this.loadedAppearances = new Dictionary<int, AppearanceBase>();
					this.loadedAppearances[id] = (AppearanceBase)entry.Value;
				}
				else if (entry.Name == "Tag")
					this.DeserializeTag(entry);
			}
		}

		/// <summary>The property ids of the appearances (an id's int value is its key in the manager).</summary>
		protected abstract Enum[] AppearanceManagerPropIds { get; }

		/// <summary>The manager of the appearances.</summary>
		protected AppearanceManagerBase AppearanceManager
		{
			get
			{
				if (this.appearanceManager == null)
				{
					this.appearanceManager = new AppearanceManagerBase(this);
					if (this.loadedAppearances != null)
					{
						foreach (KeyValuePair<int, AppearanceBase> pair in this.loadedAppearances)
							this.appearanceManager.Load(pair.Key, pair.Value);
						this.loadedAppearances = null;
					}
				}
				return this.appearanceManager;
			}
		}

		/// <summary>Sets the control's appearances collection.</summary>
		protected void Initialize(AppearancesCollection appearances)
		{
			this.AppearanceManager.Appearances = appearances;
		}

		internal void OnAppearanceChanged(int id, PropChangeInfo trigger)
		{
			foreach (Enum propId in this.AppearanceManagerPropIds)
			{
				if (Convert.ToInt32(propId) == id)
				{
					this.NotifyPropChange(propId, trigger);
					return;
				}
			}
		}

		public override bool ShouldSerialize()
		{
			return (this.appearanceManager != null && this.appearanceManager.ShouldSerialize()) || base.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.appearanceManager != null)
				this.appearanceManager.ResetAll();
			base.Reset();
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.appearanceManager != null)
				this.appearanceManager.Serialize(info);
			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		public override void Dispose()
		{
			if (this.appearanceManager != null)
				this.appearanceManager.Unhook();
			base.Dispose();
		}
	}

	/// <summary>The appearances of a <see cref="SubObjectBaseWithAppearanceManager"/>, keyed by property id.</summary>
	public class AppearanceManagerBase
	{
		private readonly SubObjectBaseWithAppearanceManager owner;
		private readonly Dictionary<int, AppearanceBase> appearances = new Dictionary<int, AppearanceBase>();
		private readonly Dictionary<int, SubObjectPropChangeEventHandler> handlers = new Dictionary<int, SubObjectPropChangeEventHandler>();

		internal AppearanceManagerBase(SubObjectBaseWithAppearanceManager owner)
		{
			this.owner = owner;
		}

		/// <summary>The control's appearances (their image list serves the appearances' images; may be null).</summary>
		public AppearancesCollection Appearances { get; internal set; }

		/// <summary>The appearance of the id, created when there is none.</summary>
		public AppearanceBase GetAppearance(int id)
		{
			AppearanceBase appearance;
			if (!this.appearances.TryGetValue(id, out appearance))
			{
				appearance = new Appearance();
				this.Store(id, appearance);
			}
			return appearance;
		}

		public bool HasAppearance(int id)
		{
			return this.appearances.ContainsKey(id);
		}

		public void SetAppearance(int id, AppearanceBase appearance)
		{
			AppearanceBase current;
			if (this.appearances.TryGetValue(id, out current) && current == appearance)
				return;
			this.Remove(id);
			if (appearance != null)
				this.Store(id, appearance);
			this.owner.OnAppearanceChanged(id, null);
		}

		public bool ShouldSerializeAppearance(int id)
		{
			AppearanceBase appearance;
			return this.appearances.TryGetValue(id, out appearance) && appearance.ShouldSerialize();
		}

		public void ResetAppearance(int id)
		{
			if (!this.appearances.ContainsKey(id))
				return;
			this.Remove(id);
			this.owner.OnAppearanceChanged(id, null);
		}

		/// <summary>Merges the appearance of the id, if there is one.</summary>
		public void MergeData(int id, ref AppearanceData data, ref AppearancePropFlags requestedProps)
		{
			AppearanceBase appearance;
			if (this.appearances.TryGetValue(id, out appearance))
				appearance.MergeData(ref data, ref requestedProps);
		}

		internal void Load(int id, AppearanceBase appearance)
		{
			this.Store(id, appearance);
		}

		internal bool ShouldSerialize()
		{
			foreach (AppearanceBase appearance in this.appearances.Values)
				if (appearance.ShouldSerialize())
					return true;
			return false;
		}

		internal void ResetAll()
		{
			foreach (int id in new List<int>(this.appearances.Keys))
				this.ResetAppearance(id);
		}

		internal void Serialize(SerializationInfo info)
		{
			foreach (KeyValuePair<int, AppearanceBase> pair in this.appearances)
				if (pair.Value.ShouldSerialize())
					Utils.SerializeProperty(info, "Appearance" + pair.Key, pair.Value);
		}

		internal void Unhook()
		{
			foreach (int id in new List<int>(this.appearances.Keys))
				this.Remove(id);
		}

		private void Store(int id, AppearanceBase appearance)
		{
			this.appearances[id] = appearance;
			SubObjectPropChangeEventHandler handler = pci => this.owner.OnAppearanceChanged(id, pci);
			this.handlers[id] = handler;
			appearance.SubObjectPropChanged += handler;
		}

		private void Remove(int id)
		{
			AppearanceBase appearance;
			if (!this.appearances.TryGetValue(id, out appearance))
				return;
			appearance.SubObjectPropChanged -= this.handlers[id];
			this.handlers.Remove(id);
			this.appearances.Remove(id);
		}
	}
}
