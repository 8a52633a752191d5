// Plain stand-in for the UltraGauge preset format (Infragistics.UltraGauge.Resources): a preset is an
// XML document whose root (any name, e.g. igGauge:UltraGauge) holds a PresetInfo element and one
// element per gauge, annotation and effect; each element is named by its object's type, simple
// settings are attributes (invariant text) and object-valued settings and collections are child
// elements named by the property.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Xml;

namespace Infragistics.UltraGauge.Resources
{
	[Flags]
	public enum PresetType
	{
		None = 0,
		Appearance = 1,
		Behavior = 2,
		Data = 4,
		All = Appearance | Behavior | Data,
	}

	public static class GaugePreset
	{
		private const string Namespace = "http://schemas.fensarix.example/gauge";

		/// <summary>Writes the component's gauges, annotations and effects as a preset.</summary>
		public static void Save(IGaugeComponent component, TextWriter writer, string name, string description, PresetType presetType)
		{
			XmlDocument document = new XmlDocument();
			XmlElement root = document.CreateElement("igGauge", "UltraGauge", Namespace);
			document.AppendChild(root);
			XmlElement info = document.CreateElement("PresetInfo");
			info.SetAttribute("PresetName", name ?? "");
			info.SetAttribute("PresetDescription", description ?? "");
			info.SetAttribute("PresetType", presetType.ToString());
			root.AppendChild(info);
			WriteItems(root, "Gauges", component.Gauges);
			WriteItems(root, "Annotations", component.Annotations);
			WriteItems(root, "Effects", component.Effects);
			document.Save(writer);
		}

		/// <summary>Reads a preset into the component; resetFirst empties its gauges, annotations and effects first.</summary>
		public static void Load(IGaugeComponent component, TextReader reader, bool resetFirst)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(reader);
			if (resetFirst)
			{
				component.Gauges.Clear();
				component.Annotations.Clear();
				component.Effects.Clear();
			}
			foreach (XmlNode node in document.DocumentElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					continue;
				if (element.Name == "Gauges")
					ReadItems(element, component.Gauges);
				else if (element.Name == "Annotations")
					ReadItems(element, component.Annotations);
				else if (element.Name == "Effects")
					ReadItems(element, component.Effects);
			}
		}

		private static void WriteItems(XmlElement parent, string name, IEnumerable items)
		{
			XmlElement list = parent.OwnerDocument.CreateElement(name);
			foreach (object item in items)
				list.AppendChild(WriteObject(parent.OwnerDocument, item.GetType().Name, item));
			parent.AppendChild(list);
		}

		private static XmlElement WriteObject(XmlDocument document, string elementName, object value)
		{
			XmlElement element = document.CreateElement(elementName);
			element.SetAttribute("Type", value.GetType().Name);
			foreach (PropertyInfo property in value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (property.GetIndexParameters().Length > 0 || !property.CanRead || IsOwnerLink(property))
					continue;
				object propertyValue = property.GetValue(value, null);
				if (propertyValue == null)
					continue;
				if (IsSimple(propertyValue.GetType()))
				{
					if (property.CanWrite && property.GetSetMethod() != null)
						element.SetAttribute(property.Name, ToText(propertyValue));
				}
				else if (propertyValue is IList)
					WriteItems(element, property.Name, (IList)propertyValue);
				else if (property.PropertyType.Assembly == typeof(GaugePreset).Assembly)
					element.AppendChild(WriteObject(document, property.Name, propertyValue));
			}
			return element;
		}

		private static void ReadItems(XmlElement list, IList items)
		{
			foreach (XmlNode node in list.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element != null)
					items.Add(ReadObject(element, null));
			}
		}

		// Fills the existing object (a get-only setting), or creates one of the element's Type.
		private static object ReadObject(XmlElement element, object existing)
		{
			object value = existing;
			string typeName = element.GetAttribute("Type");
			if (value == null || (typeName.Length > 0 && value.GetType().Name != typeName))
				value = Activator.CreateInstance(typeof(GaugePreset).Assembly.GetType(typeof(GaugePreset).Namespace + "." + typeName, true));
			foreach (XmlAttribute attribute in element.Attributes)
			{
				PropertyInfo property = FindProperty(value, attribute.Name);
				if (property != null && property.CanWrite && property.GetSetMethod() != null)
					property.SetValue(value, FromText(property.PropertyType, attribute.Value), null);
			}
			foreach (XmlNode node in element.ChildNodes)
			{
				XmlElement child = node as XmlElement;
				PropertyInfo property = child == null ? null : FindProperty(value, child.Name);
				if (property == null)
					continue;
				object current = property.GetValue(value, null);
				if (current is IList)
				{
					((IList)current).Clear();
					ReadItems(child, (IList)current);
				}
				else
				{
					object read = ReadObject(child, current);
					if (read != current && property.CanWrite && property.GetSetMethod() != null)
						property.SetValue(value, read, null);
				}
			}
			return value;
		}

		// The links back to the owner (GaugeComponent, Gauge, Scale) are set by the collections.
		private static bool IsOwnerLink(PropertyInfo property)
		{
			return property.Name == "GaugeComponent" || property.Name == "Gauge" || property.Name == "Scale";
		}

		// The most derived property of the name (a "new" property hides the base one).
		private static PropertyInfo FindProperty(object value, string name)
		{
			for (Type type = value.GetType(); type != null; type = type.BaseType)
			{
				PropertyInfo property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				if (property != null)
					return property;
			}
			return null;
		}

		private static bool IsSimple(Type type)
		{
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color) || type == typeof(Rectangle)
				|| type == typeof(DateTime) || type == typeof(TimeSpan) || type == typeof(decimal) || type == typeof(Font) || type == typeof(PointF);
		}

		private static string ToText(object value)
		{
			if (value is PointF)
			{
				PointF point = (PointF)value;
				return "PointF:" + point.X.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";" + point.Y.ToString(System.Globalization.CultureInfo.InvariantCulture);
			}
			return value.GetType().Name + ":" + TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
		}

		private static object FromText(Type propertyType, string text)
		{
			// The text is "TypeName:value"; an object-typed setting takes the written type (a System type).
			int colon = text.IndexOf(':');
			Type type = propertyType;
			if (propertyType == typeof(object))
				type = Type.GetType("System." + text.Substring(0, colon)) ?? typeof(string);
			string valueText = text.Substring(colon + 1);
			if (type == typeof(PointF))
			{
				string[] xy = valueText.Split(';');
				return new PointF(float.Parse(xy[0], System.Globalization.CultureInfo.InvariantCulture), float.Parse(xy[1], System.Globalization.CultureInfo.InvariantCulture));
			}
			return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(valueText);
		}
	}
}
