using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;

namespace Infragistics.Win.UltraWinRadialMenu
{
	/// <summary>
	/// The child tools of a <see cref="RadialMenuTool"/>, keyed by the tools' keys. Changes of the tools
	/// are passed on to the collection's listeners as <see cref="ToolPropertyIds.Tools"/> changes.
	/// </summary>
	[Serializable]
	public class RadialMenuToolsCollection : KeyedSubObjectsCollectionBase, ISerializable, IDeserializationCallback
	{
		[NonSerialized]
		private RadialMenuTool parentTool;
		[NonSerialized]
		private List<RadialMenuTool> deserializedTools;

		internal RadialMenuToolsCollection(RadialMenuTool parentTool)
		{
			this.parentTool = parentTool;
		}

		/// <summary>
		/// Constructor for deserialization: the tools are stored under their index. They are added once the
		/// whole graph is read (their keys are not read yet here).
		/// </summary>
		protected RadialMenuToolsCollection(SerializationInfo info, StreamingContext context)
		{
			SortedList<int, RadialMenuTool> tools = new SortedList<int, RadialMenuTool>();
			foreach (SerializationEntry entry in info)
			{
				int index;
				if (int.TryParse(entry.Name, out index))
				{
					RadialMenuTool tool = entry.Value as RadialMenuTool;
					if (tool != null)
						tools[index] = tool;
				}
				else if (entry.Name == "Tag")
					this.DeserializeTag(entry);
			}
			this.deserializedTools = new List<RadialMenuTool>(tools.Values);
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			this.AddDeserializedTools();
		}

		private void AddDeserializedTools()
		{
			List<RadialMenuTool> tools = this.deserializedTools;
			this.deserializedTools = null;
			if (tools != null)
			{
				foreach (RadialMenuTool tool in tools)
					base.InternalAdd(tool);
			}
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			for (int i = 0; i < this.Count; i++)
				Utils.SerializeProperty(info, i.ToString(), this[i]);
			this.SerializeTag(info);
		}

		/// <summary>Gives a deserialized collection its owner and hooks its tools up again.</summary>
		internal void Initialize(int count, RadialMenuTool parentTool)
		{
			this.parentTool = parentTool;
			this.AddDeserializedTools();
			for (int i = 0; i < this.Count; i++)
				this[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		protected override int InitialCapacity
		{
			get { return 8; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The tool that owns the collection.</summary>
		public RadialMenuTool ParentTool
		{
			get { return this.parentTool; }
		}

		public RadialMenuTool this[int index]
		{
			get { return (RadialMenuTool)this.GetItem(index); }
		}

		public RadialMenuTool this[string key]
		{
			get { return (RadialMenuTool)this.GetItem(key); }
		}

		/// <summary>Adds the tool (its key must be unique here) and returns its index.</summary>
		public int Add(RadialMenuTool tool)
		{
			if (tool == null)
				throw new ArgumentNullException("tool");
			int index = this.InternalAdd(tool);
			tool.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(ToolPropertyIds.Tools);
			return index;
		}

		/// <summary>Adds a plain tool with the key and returns it.</summary>
		public RadialMenuTool Add(string key)
		{
			RadialMenuTool tool = new RadialMenuTool(key);
			this.Add(tool);
			return tool;
		}

		public void AddRange(RadialMenuTool[] tools)
		{
			foreach (RadialMenuTool tool in tools)
				this.Add(tool);
		}

		public void Remove(RadialMenuTool tool)
		{
			if (tool == null || !this.Contains(tool))
				return;
			tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalRemove(tool);
			this.NotifyPropChange(ToolPropertyIds.Tools);
		}

		public void Clear()
		{
			if (this.Count == 0)
				return;
			foreach (RadialMenuTool tool in this.All)
				tool.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.InternalClear();
			this.NotifyPropChange(ToolPropertyIds.Tools);
		}

		/// <summary>The visible tools in collection order, as the menu places them on the wedges.</summary>
		internal List<RadialMenuTool> OrderedTools
		{
			get
			{
				List<RadialMenuTool> tools = new List<RadialMenuTool>(this.Count);
				for (int i = 0; i < this.Count; i++)
				{
					RadialMenuTool tool = this[i];
					if (tool.Visible)
						tools.Add(tool);
				}
				return tools;
			}
		}

		internal int VisibleToolCount
		{
			get
			{
				int count = 0;
				for (int i = 0; i < this.Count; i++)
				{
					if (this[i].Visible)
						count++;
				}
				return count;
			}
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.NotifyPropChange(ToolPropertyIds.Tools, propChange);
		}
	}
}
