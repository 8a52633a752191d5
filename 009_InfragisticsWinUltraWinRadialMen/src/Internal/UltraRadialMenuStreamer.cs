using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinRadialMenu.Internal
{
	/// <summary>
	/// What the menu's Save and Load methods write and read: the menu's serialized properties (written by
	/// the menu's SerializationHelper) and, when read back, the objects that the menu takes over.
	/// </summary>
	[Serializable]
	public class UltraRadialMenuStreamer : ISerializable
	{
		[NonSerialized]
		private readonly UltraRadialMenu radialMenu;

		internal AppearancesCollection appearances;
		internal MenuSettings menuSettings;
		internal ToolSettings toolSettings;
		internal Color imageTransparentColor = Color.Empty;
		internal bool autoGenerateKeyTips = true;
		internal ScrollBarLook scrollBarLook;
		internal RadialMenuTool centerTool;

		public UltraRadialMenuStreamer(UltraRadialMenu radialMenu)
		{
			this.radialMenu = radialMenu;
		}

		protected UltraRadialMenuStreamer(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Appearances": Utils.DeserializeProperty(entry, ref this.appearances); break;
					case "MenuSettings": Utils.DeserializeProperty(entry, ref this.menuSettings); break;
					case "ToolSettings": Utils.DeserializeProperty(entry, ref this.toolSettings); break;
					case "ImageTransparentColor": Utils.DeserializeProperty(entry, ref this.imageTransparentColor); break;
					case "AutoGenerateKeyTips": Utils.DeserializeProperty(entry, ref this.autoGenerateKeyTips); break;
					case "ScrollBarLook": Utils.DeserializeProperty(entry, ref this.scrollBarLook); break;
					case "CenterTool": Utils.DeserializeProperty(entry, ref this.centerTool); break;
				}
			}
		}

		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.radialMenu != null)
				this.radialMenu.SerializationHelper(info, context);
		}
	}

	/// <summary>
	/// The binder the menu's Load methods read with: a layout holds the types of this assembly and of the
	/// suite's shared core, and the colours, points and images of their properties; a stream that holds
	/// any other type is refused.
	/// </summary>
	internal class UltraRadialMenuBinder : Infragistics.Win.Serialization.Binder
	{
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override Type BindToType(string assemblyName, string typeName)
		{
			Type type = base.BindToType(assemblyName, typeName);
			if (type != null && (type.Assembly == typeof(UltraRadialMenu).Assembly ||
				type.Assembly == typeof(Infragistics.Win.Serialization.Binder).Assembly ||
				type == typeof(Color) || type == typeof(Point) || typeof(Image).IsAssignableFrom(type)))
				return type;

			throw new SerializationException(string.Format("The type {0} is not part of a layout.", typeName));
		}
	}
}
