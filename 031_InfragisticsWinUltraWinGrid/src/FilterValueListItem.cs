/*
 * Adds a filter drop-down item type that inherits all behavior from ValueListItem, with internal
 * constructors so only this assembly creates instances.
 */
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Represents an item in a FilterDropDown.
	/// </summary>
	public class FilterValueListItem : Infragistics.Win.ValueListItem
	{
		internal FilterValueListItem(object dataValue) : base(dataValue) { }
		internal FilterValueListItem(object dataValue, string displayText) : base(dataValue, displayText) { }
		/// <summary>
		/// Deserialization constructor, passing serialized state straight to the base.
		/// </summary>
		internal FilterValueListItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}
}
