using System;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinRadialMenu {

	/// <summary>
	/// Tool settings bag. Visual properties of the instance of a Tool.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	[Serializable]
	public class ToolSettings : SubObjectBaseWithAppearanceManager {

		#region Constructor

		/// <summary>
		/// Used for normal construction. The appearances collection is handed to the base so that
		/// the appearance manager can resolve appearance ids against it.
		/// </summary>
		internal ToolSettings(AppearancesCollection appearances)
			: base(appearances) {
		}

		#region BackwardCompatability

		/// <summary>
		/// Deserialization constructor. The stream holds only the values that differed from their
		/// defaults when saved, so any field whose entry is missing keeps its default.
		/// </summary>
		internal ToolSettings(SerializationInfo info, StreamingContext context)
			: base(info, context) {
			// Since this is being deserialized, we want to initialize the defaults.
			//
			this.numericGaugeToolTrackColor1 = ToolSettings.DEFAULT_NumericGaugeToolTrackColor1;
			// These colour and offset fields are assigned again explicitly instead of relying on
			// their field initializers. This keeps the default state set in this constructor
			// before the entry loop overwrites anything.
			this.numericGaugeToolTrackColor2 = ToolSettings.DEFAULT_NumericGaugeToolTrackColor2;
			this.numericGaugeToolTickmarkColor = ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor;
			this.numericGaugeToolHotTrackNeedleColor = ToolSettings.DEFAULT_NumericGaugeToolHotTrackNeedleColor;
			this.numericGaugeToolValueNeedleColor = ToolSettings.DEFAULT_NumericGaugeToolValueNeedleColor;
			this.numericToolValueLabelOffset = ToolSettings.DEFAULT_NumericToolValueLabelOffset;
			this.colorToolReplaceableColor = ToolSettings.DEFAULT_ColorToolReplaceableColor;

			// The entries are walked by name, not fetched with GetValue, so a missing name never
			// throws. An unknown name is ignored because no case matches it. If a name appears
			// twice, the later entry wins because each match overwrites the field.
			SerializationInfoEnumerator siEnum = info.GetEnumerator();

			while (siEnum.MoveNext()) {
				SerializationEntry entry = siEnum.Current;

				// Each case string must match the name written in GetObjectData exactly. Renaming
				// either side silently drops that value on load, because unmatched names fall
				// through without error.
				switch (entry.Name) {
					case "BorderStyle":
						// The field is written directly through a ref, so the setter is skipped.
						// No enum validation or change notification happens while the object is
						// being rebuilt.
						Utils.DeserializeProperty(entry, ref this.borderStyle);
						break;
					case "BorderStyleInner":
						Utils.DeserializeProperty(entry, ref this.borderStyleInner);
						break;
					case "BorderStyleOuter":
						Utils.DeserializeProperty(entry, ref this.borderStyleOuter);
						break;
					case "ColorToolReplaceableColor":
						Utils.DeserializeProperty(entry, ref this.colorToolReplaceableColor);
						break;
					case "NumericGaugeToolHotTrackNeedleColor":
						Utils.DeserializeProperty(entry, ref this.numericGaugeToolHotTrackNeedleColor);
						break;
					case "NumericGaugeToolTickmarkColor":
						Utils.DeserializeProperty(entry, ref this.numericGaugeToolTickmarkColor);
						break;
					case "NumericGaugeToolTrackColor1":
						Utils.DeserializeProperty(entry, ref this.numericGaugeToolTrackColor1);
						break;
					case "NumericGaugeToolTrackColor2":
						Utils.DeserializeProperty(entry, ref this.numericGaugeToolTrackColor2);
						break;
					case "NumericGaugeToolValueNeedleColor":
						Utils.DeserializeProperty(entry, ref this.numericGaugeToolValueNeedleColor);
						break;
					case "NumericToolValueLabelOffset":
						// The offset is a nullable Point. Its entry exists in the stream only when
						// the saved value was non-null, because null is the default and is never
						// written.
						Utils.DeserializeProperty(entry, ref this.numericToolValueLabelOffset);
						break;
					case "NumericToolValueLabelVisible":
						// This field is written directly like the others. Its setter's
						// ValidateEnum check does not run, so a stored out-of-range value is kept
						// as is.
						Utils.DeserializeProperty(entry, ref this.numericToolValueLabelVisible);
						break;
					case "ShowToolTips":
						Utils.DeserializeProperty(entry, ref this.showToolTips);
						break;

					// These names are consumed here without storing anything into this class's
					// fields. Any handling they get happens in the base constructor, which has
					// already run with the same info.
					case "Appearances":
						break;
					case "Tag":
						break;
				}
			}
		}

		#endregion //BackwardCompatability

		#endregion // Constructor

		#region AppearanceManagerPropIds

		/// <summary>
		/// The list of property identifiers of the appearances managed by the appearance manager.
		/// </summary>
		protected override Enum[] AppearanceManagerPropIds {
			// A new array is built on every read. The order and membership decide which property
			// ids the appearance manager handles. An appearance id missing from this list cannot
			// be stored through the manager by its numeric id.
			get {
				return new Enum[] {
					ToolSettingsPropertyIds.Appearance,
					ToolSettingsPropertyIds.HotTrackAppearance,
					ToolSettingsPropertyIds.CenterButtonAppearance,
					ToolSettingsPropertyIds.CenterBackButtonAppearance,
					ToolSettingsPropertyIds.CenterToggleButtonAppearance,
					ToolSettingsPropertyIds.CenterButtonHotTrackAppearance,
					ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance,
					ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance,
					ToolSettingsPropertyIds.DrillDownButtonAppearance,
					ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance,
					ToolSettingsPropertyIds.InnerToolAreaAppearance,
					ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance,
					ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance,
					ToolSettingsPropertyIds.NumericToolValueAppearance,
					ToolSettingsPropertyIds.ToolTipAppearance,
					ToolSettingsPropertyIds.ValueListAppearance,
					ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance
				};
			}
		}

		#endregion // AppearanceManagerPropIds

		#region Defined constants

		/// <summary>
		/// The values ending in Resolved are what a renderer falls back to when the matching
		/// property is still at its unresolved default. They are separate from the DEFAULT_ values
		/// used for serialization and reset, and changing one does not change the other.
		/// </summary>
		internal const UIElementBorderStyle DEFAULT_BorderStyleResolved = UIElementBorderStyle.None;
		internal static readonly Color DEFAULT_NumericGaugeToolTrackColor1Resolved = Color.Transparent;
		/// <summary>
		/// The Resolved colours are fixed ARGB values. Because FromArgb is given three arguments
		/// here, alpha is 255 and each colour is fully opaque.
		/// </summary>
		internal static readonly Color DEFAULT_NumericGaugeToolTrackColor2Resolved = Color.FromArgb(191, 123, 176);
		internal static readonly Color DEFAULT_NumericGaugeToolTickmarkColorResolved = Color.FromArgb(205, 153, 194);
		internal static readonly Color DEFAULT_NumericGaugeToolHotTrackNeedleColorResolved = Color.FromArgb(217, 174, 209);
		internal static readonly Color DEFAULT_NumericGaugeToolValueNeedleColorResolved = Color.FromArgb(138, 59, 124);
		internal const UIElementBorderStyle DEFAULT_BorderStyleInnerResolved = UIElementBorderStyle.Solid;
		internal const UIElementBorderStyle DEFAULT_BorderStyleOuterResolved = UIElementBorderStyle.Solid;

		/// <summary>
		/// These unresolved defaults are the baseline for ShouldSerialize and Reset. A property
		/// equal to one of them is treated as not set and is left out of the saved data.
		/// </summary>
		private const UIElementBorderStyle DEFAULT_BorderStyle = UIElementBorderStyle.Default;
		/// <summary>
		/// Color.Empty counts as not set. It is distinct from Color.Transparent, so explicitly
		/// assigning Transparent still compares unequal and is serialized.
		/// </summary>
		internal static readonly Color DEFAULT_NumericGaugeToolTrackColor1 = Color.Empty;
		internal static readonly Color DEFAULT_NumericGaugeToolTrackColor2 = Color.Empty;
		internal static readonly Color DEFAULT_NumericGaugeToolTickmarkColor = Color.Empty;
		internal static readonly Color DEFAULT_NumericGaugeToolHotTrackNeedleColor = Color.Empty;
		internal static readonly Color DEFAULT_NumericGaugeToolValueNeedleColor = Color.Empty;
		private const UIElementBorderStyle DEFAULT_BorderStyleInner = UIElementBorderStyle.Default;
		private const UIElementBorderStyle DEFAULT_BorderStyleOuter = UIElementBorderStyle.Default;

		internal const DefaultableBoolean DEFAULT_NumericToolValueLabelVisible = DefaultableBoolean.Default;
		/// <summary>
		/// A null offset is the default and means no offset was given. Point.Empty, which is (0,
		/// 0), is a real value and is serialized.
		/// </summary>
		internal static readonly Point? DEFAULT_NumericToolValueLabelOffset = null;

		internal static readonly Color DEFAULT_ColorToolReplaceableColor = Color.Empty;
		private const DefaultableBoolean DEFAULT_ShowToolTips = DefaultableBoolean.Default;

		#endregion // Defined constants

		#region Private Vars

		/// <summary>
		/// The initializers match the DEFAULT_ constants, so a freshly built instance reports
		/// nothing to serialize for these fields.
		/// </summary>
		private UIElementBorderStyle borderStyle = ToolSettings.DEFAULT_BorderStyle;
		private UIElementBorderStyle borderStyleInner = ToolSettings.DEFAULT_BorderStyleInner;
		private UIElementBorderStyle borderStyleOuter = ToolSettings.DEFAULT_BorderStyleOuter;
		
		#region Gauge Settings Depreciated - not used

		private Color numericGaugeToolTrackColor1 = ToolSettings.DEFAULT_NumericGaugeToolTrackColor1;
		private Color numericGaugeToolTrackColor2 = ToolSettings.DEFAULT_NumericGaugeToolTrackColor2;
		private Color numericGaugeToolTickmarkColor = ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor;
		private Color numericGaugeToolHotTrackNeedleColor = ToolSettings.DEFAULT_NumericGaugeToolHotTrackNeedleColor;
		private Color numericGaugeToolValueNeedleColor = ToolSettings.DEFAULT_NumericGaugeToolValueNeedleColor;

		#endregion // Gauge Settings Depreciated - not used

		/// <summary>
		/// The initializer uses the literal DefaultableBoolean.Default, not the DEFAULT_ constant.
		/// Both currently hold the same value, so ShouldSerializeNumericToolValueLabelVisible
		/// starts out false.
		/// </summary>
		DefaultableBoolean numericToolValueLabelVisible = DefaultableBoolean.Default;
		private Point? numericToolValueLabelOffset = ToolSettings.DEFAULT_NumericToolValueLabelOffset;

		private Color colorToolReplaceableColor = ToolSettings.DEFAULT_ColorToolReplaceableColor;

		private DefaultableBoolean showToolTips = ToolSettings.DEFAULT_ShowToolTips;

		#endregion // Private Vars

		#region Base Overrides

		#region Dipose (override)

		/// <summary>
		/// Disposes this instance of the ToolSettings class
		/// </summary>
		public override void Dispose() {
			// Only the base disposal runs. This class holds no extra resources of its own beyond
			// what the base tracks.
			base.Dispose();
		}

		#endregion // Dispose (override)

		#region GetObjectData

		/// <summary>
		/// Returns the object data.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context) {
			// The base data is written first, so its entries share the same SerializationInfo and
			// come before this class's entries. The deserialization constructor reads them back
			// through the base constructor before its own loop.
			base.GetObjectData(info, context);

			// Each value is written only when it differs from its default. This keeps the stream
			// small, and the deserialization constructor relies on the defaults set before its
			// loop for everything not written. Each name written here must have a matching case
			// there.
			if (this.ShouldSerializeBorderStyle())
				Utils.SerializeProperty(info, "BorderStyle", this.BorderStyle);

			if (this.ShouldSerializeBorderStyleInner())
				Utils.SerializeProperty(info, "BorderStyleInner", this.BorderStyleInner);

			if (this.ShouldSerializeBorderStyleOuter())
				Utils.SerializeProperty(info, "BorderStyleOuter", this.BorderStyleOuter);

			if (this.ShouldSerializeColorToolReplaceableColor())
				Utils.SerializeProperty(info, "ColorToolReplaceableColor", this.ColorToolReplaceableColor);

			if (this.ShouldSerializeNumericGaugeToolHotTrackNeedleColor())
				Utils.SerializeProperty(info, "NumericGaugeToolHotTrackNeedleColor", this.NumericGaugeToolHotTrackNeedleColor);

			if (this.ShouldSerializeNumericGaugeToolTickmarkColor())
				Utils.SerializeProperty(info, "NumericGaugeToolTickmarkColor", this.NumericGaugeToolTickmarkColor);

			if (this.ShouldSerializeNumericGaugeToolTrackColor1())
				Utils.SerializeProperty(info, "NumericGaugeToolTrackColor1", this.NumericGaugeToolTrackColor1);

			if (this.ShouldSerializeNumericGaugeToolTrackColor2())
				Utils.SerializeProperty(info, "NumericGaugeToolTrackColor2", this.NumericGaugeToolTrackColor2);

			if (this.ShouldSerializeNumericGaugeToolValueNeedleColor())
				Utils.SerializeProperty(info, "NumericGaugeToolValueNeedleColor", this.NumericGaugeToolValueNeedleColor);

			// When the offset is null it equals the default and is skipped. A non-null offset such
			// as (4, -2) is written whole as a nullable Point.
			if (this.ShouldSerializeNumericToolValueLabelOffset())
				Utils.SerializeProperty(info, "NumericToolValueLabelOffset", this.NumericToolValueLabelOffset);

			if (this.ShouldSerializeNumericToolValueLabelVisible())
				Utils.SerializeProperty(info, "NumericToolValueLabelVisible", this.NumericToolValueLabelVisible);

			if (this.ShouldSerializeShowToolTips())
				Utils.SerializeProperty(info, "ShowToolTips", this.ShowToolTips);
		}

		#endregion // GetObjectData

		#region Reset

		/// <summary>
		/// Resets all the properties to their default values.
		/// </summary>
		public override void Reset() {
			// The base reset runs first so that any state it owns is restored before this class
			// restores its own properties.
			base.Reset();

			this.ResetAppearance();

			// The value-type properties are reset through their public setters, not by writing the
			// fields. So each one that actually changes raises its change notification, while one
			// already at its default returns early and raises none.
			this.ResetBorderStyle();
			this.ResetBorderStyleInner();
			this.ResetBorderStyleOuter();
			this.ResetCenterButtonAppearance();
			this.ResetCenterButtonHotTrackAppearance();
			this.ResetCenterBackButtonAppearance();
			this.ResetCenterToggleButtonAppearance();
			this.ResetCenterBackButtonHotTrackAppearance();
			this.ResetCenterToggleButtonHotTrackAppearance();

			this.ResetColorToolReplaceableColor();

			this.ResetDrillDownButtonAppearance();
			this.ResetDrillDownButtonHotTrackAppearance();
			this.ResetHotTrackAppearance();
			this.ResetInnerToolAreaAppearance();
			this.ResetInnerToolAreaCheckedAppearance();
			this.ResetInnerToolAreaHotTrackAppearance();
			this.ResetNumericGaugeToolHotTrackNeedleColor();
			this.ResetNumericGaugeToolTickmarkColor();
			this.ResetNumericGaugeToolTickmarkLabelAppearance();
			this.ResetNumericGaugeToolTrackColor1();
			this.ResetNumericGaugeToolTrackColor2();
			this.ResetNumericGaugeToolValueNeedleColor();
			this.ResetNumericToolValueAppearance();
			this.ResetNumericToolValueLabelVisible();
			this.ResetNumericToolValueLabelOffset();

			this.ResetShowToolTips();
			this.ResetToolTipAppearance();
			this.ResetValueListAppearance();
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Specifies whether the properties are set to non-default values.
		/// </summary>
		/// <returns></returns>
		public override bool ShouldSerialize() {
			// The checks are joined by short-circuit OR, so evaluation stops at the first property
			// that differs from its default. The result is true when the base or any listed
			// property needs saving.
			return base.ShouldSerialize()
				|| this.ShouldSerializeAppearance()
				|| this.ShouldSerializeBorderStyle()
				|| this.ShouldSerializeBorderStyleInner()
				|| this.ShouldSerializeBorderStyleOuter()
				|| this.ShouldSerializeCenterButtonAppearance()
				|| this.ShouldSerializeCenterButtonHotTrackAppearance()
				|| this.ShouldSerializeCenterBackButtonAppearance()
				|| this.ShouldSerializeCenterToggleButtonAppearance()
				|| this.ShouldSerializeCenterBackButtonHotTrackAppearance()
				|| this.ShouldSerializeCenterToggleButtonHotTrackAppearance()
				|| this.ShouldSerializeColorToolReplaceableColor()
				|| this.ShouldSerializeDrillDownButtonAppearance()
				|| this.ShouldSerializeDrillDownButtonHotTrackAppearance()
				|| this.ShouldSerializeHotTrackAppearance()
				|| this.ShouldSerializeInnerToolAreaAppearance()
				|| this.ShouldSerializeInnerToolAreaCheckedAppearance()
				|| this.ShouldSerializeInnerToolAreaHotTrackAppearance()
				|| this.ShouldSerializeNumericGaugeToolHotTrackNeedleColor()
				|| this.ShouldSerializeNumericGaugeToolTickmarkColor()
				|| this.ShouldSerializeNumericGaugeToolTickmarkLabelAppearance()
				|| this.ShouldSerializeNumericGaugeToolTrackColor1()
				|| this.ShouldSerializeNumericGaugeToolTrackColor2()
				|| this.ShouldSerializeNumericGaugeToolValueNeedleColor()
				|| this.ShouldSerializeNumericToolValueAppearance()
				|| this.ShouldSerializeNumericToolValueLabelVisible()
				|| this.ShouldSerializeNumericToolValueLabelOffset()
				|| this.ShouldSerializeShowToolTips()
				|| this.ShouldSerializeToolTipAppearance()
				|| this.ShouldSerializeValueListAppearance();
		}

		#endregion // ShouldSerialize

		#endregion // Base Overrides

		#region Properties

		#region Public Properties

		#region Appearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_Appearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance {
			// Appearance access is keyed by the numeric id. The id must appear in
			// AppearanceManagerPropIds for the manager to handle it.
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.Appearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.Appearance, value); }
		}

		/// <summary>
		/// Returns true if the Appearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.Appearance); } }

		/// <summary>
		/// Specifies whether the Appearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.Appearance); }

		/// <summary>
		/// Resets the Appearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.Appearance); }

		#endregion // Appearance

		#region BorderStyle

		/// <summary>
		/// Border Style for normal element borders.
		/// </summary>
		/// <value>An object of type <see cref="Infragistics.Win.UIElementBorderStyle"/>.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_BorderStyle)]
		public UIElementBorderStyle BorderStyle {
			get {
				return this.borderStyle;
			}
			set {
				// An equal value returns early, before validation, so re-assigning the current
				// value raises no change notification.
				if (this.borderStyle == value)
					return;

				// Validation runs before the field is assigned, so an out-of-range enum value
				// leaves the old value in place.
				RadialMenuUtilities.ValidateEnum("BorderStyle", typeof(UIElementBorderStyle), value);
				this.borderStyle = value;
				// The notification fires only after the field has been updated, so listeners that
				// read BorderStyle see the new value.
				this.NotifyPropChange(ToolSettingsPropertyIds.BorderStyle);
			}
		}
		/// <summary>
		/// Specifies whether the BorderStyle property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBorderStyle() { return this.borderStyle != ToolSettings.DEFAULT_BorderStyle; }

		/// <summary>
		/// Resets the BorderStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyle() { this.BorderStyle = ToolSettings.DEFAULT_BorderStyle; }

		#endregion // BorderStyle

		#region BorderStyleInner

		/// <summary>
		/// Border Style for inner element borders, only used if a contained element has BorderStyleLayout equal to Inner.
		/// </summary>
		/// <value>An object of type <see cref="Infragistics.Win.UIElementBorderStyle"/>.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_BorderStyleInner)]
		public UIElementBorderStyle BorderStyleInner {
			get {
				return this.borderStyleInner;
			}
			set {
				// Same early return as BorderStyle. An unchanged value raises no notification and
				// skips validation.
				if (this.borderStyleInner == value)
					return;

				// The value is validated before storing it, so an invalid value never reaches the
				// field.
				RadialMenuUtilities.ValidateEnum("BorderStyleInner", typeof(UIElementBorderStyle), value);
				this.borderStyleInner = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.BorderStyleInner);
			}
		}
		/// <summary>
		/// Specifies whether the BorderStyleInner property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBorderStyleInner() { return this.borderStyleInner != ToolSettings.DEFAULT_BorderStyleInner; }

		/// <summary>
		/// Resets the BorderStyleInner property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyleInner() { this.BorderStyleInner = ToolSettings.DEFAULT_BorderStyleInner; }

		#endregion // BorderStyleInner

		#region BorderStyleOuter

		/// <summary>
		/// Border Style for outer element borders, only used if a contained element has BorderStyleLayout equal to Outer.
		/// </summary>
		/// <value>An object of type <see cref="Infragistics.Win.UIElementBorderStyle"/>.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_BorderStyleOuter)]
		public UIElementBorderStyle BorderStyleOuter {
			get {
				return this.borderStyleOuter;
			}
			set {
				// Same early return as BorderStyle. An unchanged value raises no notification and
				// skips validation.
				if (this.borderStyleOuter == value)
					return;

				// The value is validated before storing it, so an invalid value never reaches the
				// field.
				RadialMenuUtilities.ValidateEnum("BorderStyleOuter", typeof(UIElementBorderStyle), value);
				this.borderStyleOuter = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.BorderStyleOuter);
			}
		}
		/// <summary>
		/// Specifies whether the BorderStyleOuter property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeBorderStyleOuter() { return this.borderStyleOuter != ToolSettings.DEFAULT_BorderStyleOuter; }

		/// <summary>
		/// Resets the BorderStyleOuter property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyleOuter() { this.BorderStyleOuter = ToolSettings.DEFAULT_BorderStyleOuter; }

		#endregion // BorderStyleOuter

		#region CenterButtonAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_CenterButtonAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CenterButtonAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.CenterButtonAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.CenterButtonAppearance, value); }
		}

		/// <summary>
		/// Returns true if the CenterButtonAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCenterButtonAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.CenterButtonAppearance); } }

		/// <summary>
		/// Specifies whether the CenterButtonAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeCenterButtonAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.CenterButtonAppearance); }

		/// <summary>
		/// Resets the CenterButtonAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterButtonAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.CenterButtonAppearance); }

		#endregion // CenterButtonAppearance

		#region CenterBackButtonAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_CenterBackButtonAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CenterBackButtonAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.CenterBackButtonAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.CenterBackButtonAppearance, value); }
		}

		/// <summary>
		/// Returns true if the CenterBackButtonAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCenterBackButtonAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.CenterBackButtonAppearance); } }

		/// <summary>
		/// Specifies whether the CenterBackButtonAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeCenterBackButtonAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.CenterBackButtonAppearance); }

		/// <summary>
		/// Resets the CenterBackButtonAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterBackButtonAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.CenterBackButtonAppearance); }

		#endregion // CenterBackButtonAppearance

		#region CenterToggleButtonAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_CenterToggleButtonAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CenterToggleButtonAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonAppearance, value); }
		}

		/// <summary>
		/// Returns true if the CenterToggleButtonAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCenterToggleButtonAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.CenterToggleButtonAppearance); } }

		/// <summary>
		/// Specifies whether the CenterToggleButtonAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeCenterToggleButtonAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonAppearance); }

		/// <summary>
		/// Resets the CenterToggleButtonAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterToggleButtonAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonAppearance); }

		#endregion // CenterToggleButtonAppearance

		#region CenterButtonHotTrackAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_CenterButtonHotTrackAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CenterButtonHotTrackAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.CenterButtonHotTrackAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.CenterButtonHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns true if the CenterButtonHotTrackAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCenterButtonHotTrackAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.CenterButtonHotTrackAppearance); } }

		/// <summary>
		/// Specifies whether the CenterButtonHotTrackAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeCenterButtonHotTrackAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.CenterButtonHotTrackAppearance); }

		/// <summary>
		/// Resets the CenterButtonHotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterButtonHotTrackAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.CenterButtonHotTrackAppearance); }

		#endregion // CenterButtonHotTrackAppearance

		#region CenterBackButtonHotTrackAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_CenterBackButtonHotTrackAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CenterBackButtonHotTrackAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns true if the CenterBackButtonHotTrackAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCenterBackButtonHotTrackAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance); } }

		/// <summary>
		/// Specifies whether the CenterBackButtonHotTrackAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeCenterBackButtonHotTrackAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance); }

		/// <summary>
		/// Resets the CenterBackButtonHotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterBackButtonHotTrackAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.CenterBackButtonHotTrackAppearance); }

		#endregion // CenterBackButtonHotTrackAppearance

		#region CenterToggleButtonHotTrackAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_CenterToggleButtonHotTrackAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase CenterToggleButtonHotTrackAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns true if the CenterToggleButtonHotTrackAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasCenterToggleButtonHotTrackAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance); } }

		/// <summary>
		/// Specifies whether the CenterToggleButtonHotTrackAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeCenterToggleButtonHotTrackAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance); }

		/// <summary>
		/// Resets the CenterToggleButtonHotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCenterToggleButtonHotTrackAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.CenterToggleButtonHotTrackAppearance); }

		#endregion // CenterToggleButtonHotTrackAppearance

		#region ColorToolReplaceableColor

		/// <summary>
		/// Replaceable color used by color tools.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_ColorToolReplaceableColor)]
		public Color ColorToolReplaceableColor {
			get {
				return this.colorToolReplaceableColor;
			}
			set {
				// Colour equality compares both the ARGB value and the name, so a named colour and
				// an unnamed colour with the same ARGB value count as a change.
				if (this.colorToolReplaceableColor == value)
					return;

				this.colorToolReplaceableColor = value;
				// This setter does not call ValidateEnum, because any Color is accepted, including
				// Color.Empty, which is the default.
				this.NotifyPropChange(ToolPropertyIds.ColorToolReplaceableColor);
			}
		}
		/// <summary>
		/// Specifies whether the ColorToolReplaceableColor property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeColorToolReplaceableColor() { return this.colorToolReplaceableColor != ToolSettings.DEFAULT_ColorToolReplaceableColor; }

		/// <summary>
		/// Resets the ColorToolReplaceableColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorToolReplaceableColor() { this.ColorToolReplaceableColor = ToolSettings.DEFAULT_ColorToolReplaceableColor; }
		#endregion // ColorToolReplaceableColor

		#region DrillDownButtonAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_DrillDownButtonAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DrillDownButtonAppearance {
			// This getter goes through the internal GetAppearance helper. That helper calls the
			// same AppearanceManager.GetAppearance with the id cast to int, so the result matches
			// the direct call used by the other getters.
			get { return this.GetAppearance(ToolSettingsPropertyIds.DrillDownButtonAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.DrillDownButtonAppearance, value); }
		}

		/// <summary>
		/// Returns true if the DrillDownButtonAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDrillDownButtonAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.DrillDownButtonAppearance); } }

		/// <summary>
		/// Specifies whether the DrillDownButtonAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeDrillDownButtonAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.DrillDownButtonAppearance); }

		/// <summary>
		/// Resets the DrillDownButtonAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrillDownButtonAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.DrillDownButtonAppearance); }

		#endregion // DrillDownButtonAppearance

		#region DrillDownButtonHotTrackAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_DrillDownButtonHotTrackAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DrillDownButtonHotTrackAppearance {
			get { return this.GetAppearance(ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns true if the DrillDownButtonHotTrackAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDrillDownButtonHotTrackAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance); } }

		/// <summary>
		/// Specifies whether the DrillDownButtonHotTrackAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeDrillDownButtonHotTrackAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance); }

		/// <summary>
		/// Resets the DrillDownButtonHotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrillDownButtonHotTrackAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.DrillDownButtonHotTrackAppearance); }

		#endregion // DrillDownButtonHotTrackAppearance

		#region HotTrackAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_HotTrackAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HotTrackAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.HotTrackAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.HotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns true if the HotTrackAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHotTrackAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.HotTrackAppearance); } }

		/// <summary>
		/// Specifies whether the HotTrackAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeHotTrackAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.HotTrackAppearance); }

		/// <summary>
		/// Resets the HotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.HotTrackAppearance); }

		#endregion // HotTrackAppearance

		#region InnerToolAreaAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_InnerToolAreaAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase InnerToolAreaAppearance {
			get { return this.GetAppearance(ToolSettingsPropertyIds.InnerToolAreaAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.InnerToolAreaAppearance, value); }
		}

		/// <summary>
		/// Returns true if the InnerToolAreaAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasInnerToolAreaAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.InnerToolAreaAppearance); } }

		/// <summary>
		/// Specifies whether the InnerToolAreaAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeInnerToolAreaAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.InnerToolAreaAppearance); }

		/// <summary>
		/// Resets the InnerToolAreaAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInnerToolAreaAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.InnerToolAreaAppearance); }

		#endregion // InnerToolAreaAppearance

		#region InnerToolAreaCheckedAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_InnerToolAreaCheckedAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase InnerToolAreaCheckedAppearance {
			get { return this.GetAppearance(ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance, value); }
		}

		/// <summary>
		/// Returns true if the InnerToolAreaCheckedAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasInnerToolAreaCheckedAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance); } }

		/// <summary>
		/// Specifies whether the InnerToolAreaCheckedAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeInnerToolAreaCheckedAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance); }

		/// <summary>
		/// Resets the InnerToolAreaCheckedAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInnerToolAreaCheckedAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.InnerToolAreaCheckedAppearance); }

		#endregion // InnerToolAreaCheckedAppearance

		#region InnerToolAreaHotTrackAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_InnerToolAreaHotTrackAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase InnerToolAreaHotTrackAppearance {
			get { return this.GetAppearance(ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance, value); }
		}

		/// <summary>
		/// Returns true if the InnerToolAreaHotTrackAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasInnerToolAreaHotTrackAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance); } }

		/// <summary>
		/// Specifies whether the InnerToolAreaHotTrackAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeInnerToolAreaHotTrackAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance); }

		/// <summary>
		/// Resets the InnerToolAreaHotTrackAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetInnerToolAreaHotTrackAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.InnerToolAreaHotTrackAppearance); }

		#endregion // InnerToolAreaHotTrackAppearance

		#region Gauge Settings Depreciated - not used

		#region NumericGaugeToolTrackColor1
		#region NumericGaugeToolTrackColor1 Depreciated

		/// <summary>
		/// Color for Round gauge background.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericGaugeToolTrackColor1)]
		public Color NumericGaugeToolTrackColor1 {
			get {
				return this.numericGaugeToolTrackColor1;
			}
			set {
				// These colour setters take any value without validation. Only a change raises a
				// notification, which uses this property's own id.
				if (this.numericGaugeToolTrackColor1 == value)
					return;

				this.numericGaugeToolTrackColor1 = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericGaugeToolTrackColor1);
			}
		}
		/// <summary>
		/// Specifies whether the NumericGaugeToolTrackColor1 property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericGaugeToolTrackColor1() { return this.numericGaugeToolTrackColor1 != ToolSettings.DEFAULT_NumericGaugeToolTrackColor1; }

		/// <summary>
		/// Resets the NumericGaugeToolTrackColor1 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericGaugeToolTrackColor1() { this.NumericGaugeToolTrackColor1 = ToolSettings.DEFAULT_NumericGaugeToolTrackColor1; }

		#endregion // NumericGaugeToolTrackColor1 Depreciated
		#endregion // NumericGaugeToolTrackColor1

		#region NumericGaugeToolTrackColor2
		#region NumericGaugeToolTrackColor2 Depreciated

		/// <summary>
		/// Color for Round gauge shadow.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericGaugeToolTrackColor2)]
		public Color NumericGaugeToolTrackColor2 {
			get {
				return this.numericGaugeToolTrackColor2;
			}
			set {
				if (this.numericGaugeToolTrackColor2 == value)
					return;

				this.numericGaugeToolTrackColor2 = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericGaugeToolTrackColor2);
			}
		}
		/// <summary>
		/// Specifies whether the NumericGaugeToolTrackColor2 property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericGaugeToolTrackColor2() { return this.numericGaugeToolTrackColor2 != ToolSettings.DEFAULT_NumericGaugeToolTrackColor2; }

		/// <summary>
		/// Resets the NumericGaugeToolTrackColor2 property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericGaugeToolTrackColor2() { this.NumericGaugeToolTrackColor2 = ToolSettings.DEFAULT_NumericGaugeToolTrackColor2; }

		#endregion // NumericGaugeToolTrackColor2 Depreciated
		#endregion // NumericGaugeToolTrackColor2

		#region NumericGaugeToolTickmarkColor
		#region NumericGaugeToolTickmarkColor Depreciated

		/// <summary>
		/// Color for Round gauge inactive tickmarks and needle highlights.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericGaugeToolTickmarkColor)]
		public Color NumericGaugeToolTickmarkColor {
			get {
				return this.numericGaugeToolTickmarkColor;
			}
			set {
				if (this.numericGaugeToolTickmarkColor == value)
					return;

				this.numericGaugeToolTickmarkColor = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericGaugeToolTickmarkColor);
			}
		}
		/// <summary>
		/// Specifies whether the NumericGaugeToolTickmarkColor property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericGaugeToolTickmarkColor() { return this.numericGaugeToolTickmarkColor != ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor; }

		/// <summary>
		/// Resets the NumericGaugeToolTickmarkColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericGaugeToolTickmarkColor() { this.NumericGaugeToolTickmarkColor = ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor; }

		#endregion // NumericGaugeToolTickmarkColor Depreciated
		#endregion // NumericGaugeToolTickmarkColor

		#region NumericGaugeToolHotTrackNeedleColor
		#region NumericGaugeToolHotTrackNeedleColor Depreciated

		/// <summary>
		/// Color for Round gauge HotTracked needle.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericGaugeToolHotTrackNeedleColor)]
		public Color NumericGaugeToolHotTrackNeedleColor {
			get {
				return this.numericGaugeToolHotTrackNeedleColor;
			}
			set {
				if (this.numericGaugeToolHotTrackNeedleColor == value)
					return;

				this.numericGaugeToolHotTrackNeedleColor = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericGaugeToolHotTrackNeedleColor);
			}
		}
		/// <summary>
		/// Specifies whether the NumericGaugeToolHotTrackNeedleColor property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericGaugeToolHotTrackNeedleColor() {
			// The comparison is against Color.Empty, so any explicitly assigned colour is
			// serialized, including one equal to its Resolved counterpart.
			return this.numericGaugeToolHotTrackNeedleColor != ToolSettings.DEFAULT_NumericGaugeToolHotTrackNeedleColor;
		}

		/// <summary>
		/// Resets the NumericGaugeToolHotTrackNeedleColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericGaugeToolHotTrackNeedleColor() { this.NumericGaugeToolHotTrackNeedleColor = ToolSettings.DEFAULT_NumericGaugeToolHotTrackNeedleColor; }

		#endregion // NumericGaugeToolHotTrackNeedleColor Depreciated
		#endregion // NumericGaugeToolHotTrackNeedleColor

		#region NumericGaugeToolTickmarkLabelAppearance

		/// <summary>
		/// Object containing formatting settings for display of text on the gauge ticmarks.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericGaugeToolTickmarkLabelAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NumericGaugeToolTickmarkLabelAppearance {
			// This getter also goes through the internal helper, which resolves the same id
			// through the appearance manager.
			get { return this.GetAppearance(ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance, value); }
		}

		/// <summary>
		/// Returns true if the NumericGaugeToolTickmarkLabelAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNumericGaugeToolTickmarkLabelAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance); } }

		/// <summary>
		/// Specifies whether the NumericGaugeToolTickmarkLabelAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeNumericGaugeToolTickmarkLabelAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance); }

		/// <summary>
		/// Resets the NumericGaugeToolTickmarkLabelAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNumericGaugeToolTickmarkLabelAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.NumericGaugeToolTickmarkLabelAppearance); }

		#endregion // NumericGaugeToolTickmarkLabelAppearance

		#region NumericGaugeToolValueNeedleColor
		#region NumericGaugeToolValueNeedleColor Depreciated

		/// <summary>
		/// Color for round guage ValueEntry needles.
		/// </summary>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericGaugeToolValueNeedleColor)]
		public Color NumericGaugeToolValueNeedleColor {
			get {
				return this.numericGaugeToolValueNeedleColor;
			}
			set {
				if (this.numericGaugeToolValueNeedleColor == value)
					return;

				this.numericGaugeToolValueNeedleColor = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericGaugeToolValueNeedleColor);
			}
		}
		/// <summary>
		/// Specifies whether the NumericGaugeToolValueNeedleColor property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericGaugeToolValueNeedleColor() { return this.numericGaugeToolValueNeedleColor != ToolSettings.DEFAULT_NumericGaugeToolValueNeedleColor; }

		/// <summary>
		/// Resets the NumericGaugeToolValueNeedleColor property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericGaugeToolValueNeedleColor() { this.NumericGaugeToolValueNeedleColor = ToolSettings.DEFAULT_NumericGaugeToolValueNeedleColor; }

		#endregion // NumericGaugeToolValueNeedleColor Depreciated
		#endregion // NumericGaugeToolValueNeedleColor

		#endregion // Gauge Settings Depreciated - not used

		#region NumericToolValueAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericToolValueAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NumericToolValueAppearance {
			// The get, set, ShouldSerialize and Reset members must all use the same id. A mismatch
			// would persist or reset a different appearance from the one being edited.
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.NumericToolValueAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.NumericToolValueAppearance, value); }
		}

		/// <summary>
		/// Returns true if the NumericToolValueAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasNumericToolValueAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.NumericToolValueAppearance); } }

		/// <summary>
		/// Specifies whether the NumericToolValueAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeNumericToolValueAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.NumericToolValueAppearance); }

		/// <summary>
		/// Resets the NumericToolValueAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNumericToolValueAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.NumericToolValueAppearance); }

		#endregion // NumericToolValueAppearance

		#region NumericToolValueLabelOffset

		/// <summary>
		/// Offset of the value label from the numeric tool.
		/// </summary>
		[LocalizedCategory(SR.LC_Layout)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericToolValueLabelOffset)]
		public Point? NumericToolValueLabelOffset {
			get {
				return this.numericToolValueLabelOffset;
			}
			set {
				// Nullable equality is true when both are null, or when both have values with
				// equal X and Y. So assigning null over null, or an identical point, raises no
				// notification.
				if (this.numericToolValueLabelOffset == value)
					return;

				this.numericToolValueLabelOffset = value;
				// No range check is applied, so negative or large offsets are stored as given.
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericToolValueLabelOffset);
			}
		}
		/// <summary>
		/// Specifies whether the NumericToolValueLabelOffset property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericToolValueLabelOffset() { return this.numericToolValueLabelOffset != ToolSettings.DEFAULT_NumericToolValueLabelOffset; }

		/// <summary>
		/// Resets the NumericToolValueLabelOffset property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericToolValueLabelOffset() { this.NumericToolValueLabelOffset = ToolSettings.DEFAULT_NumericToolValueLabelOffset; }
		#endregion // NumericToolValueLabelOffset

		#region NumericToolValueLabelVisible

		/// <summary>
		/// Specifies whether the label that displays the numeric tool value is visible.
		/// </summary>
		/// <value>An object of type <see cref="Infragistics.Win.DefaultableBoolean"/>.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_NumericToolValueLabelVisible)]
		public DefaultableBoolean NumericToolValueLabelVisible {
			get {
				return this.numericToolValueLabelVisible;
			}
			set {
				// An equal value returns before validation, so an unchanged value is not checked
				// again.
				if (this.numericToolValueLabelVisible == value)
					return;

				// The value must be a defined DefaultableBoolean member. Validation runs before
				// assignment, so a rejected value leaves the old one in place.
				RadialMenuUtilities.ValidateEnum("NumericToolValueLabelVisible", typeof(DefaultableBoolean), value);
				this.numericToolValueLabelVisible = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.NumericToolValueLabelVisible);
			}
		}
		/// <summary>
		/// Specifies whether the NumericToolValueLabelVisible property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeNumericToolValueLabelVisible() { return this.numericToolValueLabelVisible != ToolSettings.DEFAULT_NumericToolValueLabelVisible; }

		/// <summary>
		/// Resets the NumericToolValueLabelVisible property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericToolValueLabelVisible() { this.NumericToolValueLabelVisible = ToolSettings.DEFAULT_NumericToolValueLabelVisible; }

		#endregion // NumericToolValueLabelVisible

		#region ValueListAppearance

		/// <summary>
		/// Object containing formatting settings for display of element borders for an embeddable element.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_ValueListAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ValueListAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.ValueListAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.ValueListAppearance, value); }
		}

		/// <summary>
		/// Returns true if the ValueListAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasValueListAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.ValueListAppearance); } }

		/// <summary>
		/// Specifies whether the ValueListAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeValueListAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.ValueListAppearance); }

		/// <summary>
		/// Resets the ValueListAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueListAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.ValueListAppearance); }

		#endregion // ValueListAppearance

		#region ShowToolTips
		/// <summary>
		/// Indicates whether to display tooltips of the associated tool or not. How the tooltips are displayed is based on the current settings.
		/// </summary>
		[LocalizedCategory(SR.LC_Behavior)]
		[LocalizedDescription(SR.LD_ToolSettings_P_ShowToolTips)]
		public DefaultableBoolean ShowToolTips {
			get {
				return this.showToolTips;
			}
			set {
				// An unchanged value returns early without validation or notification.
				if (this.showToolTips == value)
					return;

				// The value must be a defined DefaultableBoolean member. Default is a valid value
				// and is what Reset assigns.
				RadialMenuUtilities.ValidateEnum("ShowToolTips", typeof(DefaultableBoolean), value);
				this.showToolTips = value;
				this.NotifyPropChange(ToolSettingsPropertyIds.ShowToolTips);
			}
		}
		/// <summary>
		/// Specifies whether the ShowToolTips property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeShowToolTips() { return this.showToolTips != ToolSettings.DEFAULT_ShowToolTips; }

		/// <summary>
		/// Resets the ShowToolTips property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetShowToolTips() { this.ShowToolTips = ToolSettings.DEFAULT_ShowToolTips; }

		#endregion // ShowToolTips

		#region ToolTipAppearance

		/// <summary>
		/// Object containing formatting settings for display tool tips.
		/// </summary>
		/// <value>An object of type AppearanceBase.</value>
		[LocalizedCategory(SR.LC_Appearance)]
		[LocalizedDescription(SR.LD_ToolSettings_P_ToolTipAppearance)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ToolTipAppearance {
			get { return this.AppearanceManager.GetAppearance((int)ToolSettingsPropertyIds.ToolTipAppearance); }

			set { this.AppearanceManager.SetAppearance((int)ToolSettingsPropertyIds.ToolTipAppearance, value); }
		}

		/// <summary>
		/// Returns true if the ToolTipAppearance property has been set; otherwise, false.
		/// </summary>
		/// <value>A boolean value.</value>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasToolTipAppearance { get { return this.GetHasAppearance(ToolSettingsPropertyIds.ToolTipAppearance); } }

		/// <summary>
		/// Specifies whether the ToolTipAppearance property should be persisted.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeToolTipAppearance() { return this.AppearanceManager.ShouldSerializeAppearance((int)ToolSettingsPropertyIds.ToolTipAppearance); }

		/// <summary>
		/// Resets the ToolTipAppearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetToolTipAppearance() { this.AppearanceManager.ResetAppearance((int)ToolSettingsPropertyIds.ToolTipAppearance); }

		#endregion // ToolTipAppearance

		#endregion // Public Properties

		#region Internal Methods

		/// <summary>
		/// This helper only converts the typed id to the int key the appearance manager expects. It
		/// adds no caching or lookup of its own.
		/// </summary>
		internal AppearanceBase GetAppearance(ToolSettingsPropertyIds toolSettingsPropertyId) {
			return this.AppearanceManager.GetAppearance((int)toolSettingsPropertyId);
		}

		/// <summary>
		/// This reports whether an appearance object exists for the id. It forwards to
		/// AppearanceManager.HasAppearance with the id cast to int.
		/// </summary>
		internal bool GetHasAppearance(ToolSettingsPropertyIds toolSettingsPropertyId) {
			return this.AppearanceManager.HasAppearance((int)toolSettingsPropertyId);
		}

		#region InitializeAppearances

		/// <summary>
		/// This re-binds the settings to a different appearances collection through the base
		/// Initialize. An example is after deserialization, where the deserialization constructor
		/// receives no collection.
		/// </summary>
		internal void InitializeAppearances(AppearancesCollection appearancesCollection) {
			this.Initialize(appearancesCollection);
		}

		#endregion // InitializeAppearances

		#endregion // Internal Methods
		
		#endregion // Properties
	}
}
