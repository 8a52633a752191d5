using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.Win.UltraWinRadialMenu.Internal;
using Utils = Infragistics.Shared.Serialization.Utils;

namespace Infragistics.Win.UltraWinRadialMenu
{
    /// <summary>
    /// Specifies tickmark appearance of a <see cref="RadialMenuNumericGaugeTool"/>
    /// </summary>
    [TypeConverter(typeof(NumericGaugeToolTickmark.RadialMenuNumericGaugeToolTickmarkTypeConverter))]
    [Serializable]
    public class NumericGaugeToolTickmark : SubObjectBaseWithAppearanceManager, System.Runtime.Serialization.ISerializable
    {
        #region Tickmark Settings Properties

        #region KeyTip

        /// <summary>
        /// Null is the default, so ShouldSerializeKeyTip treats both null and empty strings as
        /// unset.
        /// </summary>
        private static readonly string DEFAULT_KeyTip = null;
        private string keyTip = DEFAULT_KeyTip;

        /// <summary>
        /// KeyTip for the tickmark.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_NumericGaugeToolTickmark_P_KeyTip")]
        [Localizable(true)]
        public string KeyTip
        {
            get
            {
                return this.keyTip;
            }
            set
            {
                // Verify that the key tip doesn't contain invalid characters.
                // 
                RadialMenuUtilities.ValidateKeyTip(ref value);


                // The comparison happens after validation, so a value that validation adjusts to
                // the current tip raises no change.
                if (this.keyTip == value)
                    return;

                this.keyTip = value;

                this.NotifyPropChange(ToolPropertyIds.KeyTip);
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeKeyTip()
        {
            return !string.IsNullOrEmpty(this.keyTip);
        }

        /// <summary>
        /// Resets the <see cref="KeyTip"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetKeyTip()
        {
            this.KeyTip = DEFAULT_KeyTip;
        }

        #endregion // KeyTip

        #region LabelAppearance

        internal AppearanceBase GetAppearance(NumericGaugeTickmarkPropertyIds toolSettingsPropertyId)
        {
            return this.AppearanceManager.GetAppearance((int)toolSettingsPropertyId);
        }

        #region LabelAppearance

        /// <summary>
        /// Returns or sets the default <see cref="AppearanceBase"/> object of the tickmark label.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NumericGaugeToolTickmark_P_LabelAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase LabelAppearance
        {
            // Slot 0 of the appearance manager is the label appearance. This must match index 0 of
            // AppearanceManagerPropIds.
            get { return this.AppearanceManager.GetAppearance(0); }
            set { this.AppearanceManager.SetAppearance(0, value); }
        }

        /// <summary>
        /// The enum value is cast to int and used as a slot index. It matches the literal 0 used
        /// elsewhere only if LabelAppearance converts to 0.
        /// </summary>
        internal bool GetHasAppearance(NumericGaugeTickmarkPropertyIds toolSettingsPropertyId)
        {
            return this.AppearanceManager.HasAppearance((int)toolSettingsPropertyId);
        }

        /// <summary>
        /// Returns true if an <see cref="LabelAppearance">Default Tick Appearance</see> has been 
        /// assigned to this this instance.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasLabelAppearance
        {
            get { return this.GetHasAppearance(NumericGaugeTickmarkPropertyIds.LabelAppearance); }
        }

        /// <summary>
        /// Returns true if 'LabelAppearance' instance should be persisted.
        /// </summary>
        protected internal bool ShouldSerializeLabelAppearance()
        {
            return this.AppearanceManager.ShouldSerializeAppearance(0);
        }

        /// <summary>
        /// Resets the <see cref="LabelAppearance"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLabelAppearance()
        {
            this.AppearanceManager.ResetAppearance(0);
        }

        #endregion //LabelAppearance

        #endregion // LabelAppearance

        #region ShowLabel

        internal const bool DEFAULT_ShowLabel = true;
        private bool showLabel = DEFAULT_ShowLabel;

        /// <summary>
        /// Gets or sets whether the tickmark label should be displayed.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NumericGaugeToolTickmark_P_ShowLabel")]
        public bool ShowLabel
        {
            get
            {
                return this.showLabel;
            }
            set
            {
                if (value == this.showLabel)
                    return;

                this.showLabel = value;

                this.NotifyPropChange(NumericGaugeTickmarkPropertyIds.ShowLabel);
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeShowLabel()
        {
            return this.showLabel != DEFAULT_ShowLabel;
        }

        /// <summary>
        /// Resets the <see cref="ShowLabel"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetShowLabel()
        {
            this.ShowLabel = DEFAULT_ShowLabel;
        }

        #endregion //ShowLabel

        #region TickmarkColor

        /// <summary>
        /// The default comes from ToolSettings so that the serialization and reset checks below
        /// compare against the same value.
        /// </summary>
        Color tickmarkColor = ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor;

        /// <summary>
        /// Gets or sets the tickmark color
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_NumericGaugeToolTickmark_P_TickmarkColor")]
        public Color TickmarkColor
        {
            get
            {
                return this.tickmarkColor;
            }
            set
            {
                if (this.tickmarkColor == value)
                    return;

                this.tickmarkColor = value;

                this.NotifyPropChange(NumericGaugeTickmarkPropertyIds.TickmarkColor);
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTickmarkColor()
        {
            return this.tickmarkColor != ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor;
        }

        /// <summary>
        /// Resets the <see cref="TickmarkColor"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTickmarkColor()
        {
            this.TickmarkColor = ToolSettings.DEFAULT_NumericGaugeToolTickmarkColor;
        }

        #endregion //TickmarkColor

        #region Value

        internal const int DEFAULT_Value = 0;
        private int m_value = DEFAULT_Value;

        /// <summary>
        /// Gets or sets the tickmark value.
        /// </summary>
        [LocalizedCategory("LC_Data")]
        [LocalizedDescription("LD_NumericGaugeToolTickmark_P_Value")]
        public int Value
        {
            get
            {
                return this.m_value;
            }
            set
            {
                if (value == this.m_value)
                    return;

                this.m_value = value;

                this.NotifyPropChange(NumericGaugeTickmarkPropertyIds.Value);
            }
        }

        /// <summary>
        /// Returns true if the property should be persisted.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeValue()
        {
            return this.m_value != DEFAULT_Value;
        }

        /// <summary>
        /// Resets the <see cref="Value"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetValue()
        {
            this.Value = DEFAULT_Value;
        }

        #endregion //Value

        #endregion // Tickmark Settings Properties

        #region Internal Properties

        /// <summary>
        /// These angles are set by layout code elsewhere. They are not serialized or reset.
        /// </summary>
        internal float startingAngleInRadians;
        internal float endingAngleInRadians;

        #endregion // Internal Properties

        #region Constructors

        /// <summary>
        /// Initializes a new <see cref="NumericGaugeToolTickmark"/>
        /// </summary>
        public NumericGaugeToolTickmark()
            : base(null)
        {
        }

        /// <summary>
        /// Initializes a new <see cref="NumericGaugeToolTickmark"/>
        /// </summary>
        /// <param name="value">Value of the tickmark/></param>
        public NumericGaugeToolTickmark(int value)
            : base(null)
        {
            // The field is set directly, so construction raises no property change.
            this.m_value = value;
        }

        #region Constructor for deserialization

        /// <summary>
        /// Unknown entry names are ignored, and properties that are absent keep their field
        /// defaults, since GetObjectData omits default values.
        /// </summary>
        internal NumericGaugeToolTickmark(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            SerializationInfoEnumerator siEnum = info.GetEnumerator();
            while (siEnum.MoveNext())
            {
                SerializationEntry entry = siEnum.Current;

                switch (entry.Name)
                {
                    case "KeyTip":
                        // Fields are assigned directly, which skips the KeyTip validation in the
                        // property setter.
                        Utils.DeserializeProperty(entry, ref this.keyTip);
                        break;

                    case "ShowLabel":
                        Utils.DeserializeProperty(entry, ref this.showLabel);
                        break;

                    case "TickmarkColor":
                        Utils.DeserializeProperty(entry, ref this.tickmarkColor);
                        break;

                    case "Value":
                        Utils.DeserializeProperty(entry, ref this.m_value);
                        break;
                }
            }
        }
        #endregion //Constructor for deserialization

        #endregion // Constructors

        #region Methods

        #region InitializeAppearancesCollection

        internal void InitializeAppearancesCollection(AppearancesCollection appearancesCollection)
        {
            this.Initialize(appearancesCollection);
        }

        #endregion //InitializeAppearancesCollection

        #region ResolveLabelAppearance

        internal void ResolveLabelAppearance(RadialMenuNumericGaugeTool numericGaugeTool, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // The tickmark's own label appearance is merged first, so any properties it sets take
            // precedence over those resolved from the tool afterwards.
            if (this.HasLabelAppearance)
                this.LabelAppearance.MergeData(ref appearance, ref requestedProps);

            numericGaugeTool.ResolveTickmarkLabelAppearance(this, ref appearance, ref requestedProps);
        }
        #endregion //ResolveLabelAppearance

        #region Misc.

        #region GetObjectData
        /// <summary>
        /// Overridden. Used for serializing/deserializing the object.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (this.ShouldSerializeKeyTip())
                Utils.SerializeProperty(info, "KeyTip", this.KeyTip);

            if (this.ShouldSerializeShowLabel())
                Utils.SerializeProperty(info, "ShowLabel", this.ShowLabel);

            if (this.ShouldSerializeTickmarkColor())
                Utils.SerializeProperty(info, "TickmarkColor", this.TickmarkColor);

            if (this.ShouldSerializeValue())
                Utils.SerializeProperty(info, "Value", this.Value);
        }
        #endregion //GetObjectData

        #region OnSubObjectPropChanged

        /// <summary>
        /// Invokes <see cref="SubObjectBase.OnSubObjectPropChanged"/> of the base.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            base.OnSubObjectPropChanged(propChange);
        }
        #endregion //OnSubObjectPropChanged

        #region AppearanceManagerPropIds

        /// <summary>
        /// Returns the property ids of the appearances held by the appearance manager.
        /// </summary>
        protected override Enum[] AppearanceManagerPropIds
        {
            get
            {
                // The index in this array is the appearance-manager slot. LabelAppearance at 0
                // matches the literal 0 used by LabelAppearance and its helpers.
                Enum[] enums = new Enum[1];

                enums[0] = NumericGaugeTickmarkPropertyIds.LabelAppearance;

                return enums;
            }
        }
        #endregion //AppearanceManagerPropIds


        #region Reset

        /// <summary>
        /// Resets the settings to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            this.ResetKeyTip();
            this.ResetLabelAppearance();
            this.ResetShowLabel();
            this.ResetTickmarkColor();
            this.ResetValue();
        }

        #endregion // Reset


        #region ShouldSerialize

        /// <summary>
        /// Determines whether the settings should be persisted.
        /// </summary>
        /// <returns>True if the settings should be persisted, false otherwise.</returns>
        public override bool ShouldSerialize()
        {
            return this.ShouldSerializeHelper();

        }

        /// <summary>
        /// With typeConverter true, Value is left out because the type converter already passes it
        /// as a constructor argument.
        /// </summary>
        internal virtual bool ShouldSerializeHelper( bool typeConverter = false)
        {
            bool shouldSerializeValue = false;

            if ( false == typeConverter )
                shouldSerializeValue = this.ShouldSerializeValue();

            return shouldSerializeValue ||

                this.ShouldSerializeLabelAppearance() ||
                this.ShouldSerializeShowLabel() ||
                this.ShouldSerializeTickmarkColor() ||
                this.ShouldSerializeKeyTip() ||
                base.ShouldSerialize();
        }
        #endregion //ShouldSerialize

        #region ToString

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string representation of the object.</returns>
        /// <remarks>
        /// <para class="body">The string representation consists of the Value property.</para>
        /// </remarks>
        public override string ToString()
        {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            // Example: a Value of 5 with its label hidden yields "5 (ShowLabel: False)".
            str.Append( this.Value.ToString( ) );

            if (!this.ShowLabel)
                str.Append(" (ShowLabel: False)");

            return str.ToString();
        }
        #endregion //ToString

        #endregion Misc.

        #endregion //Methods

        #region ISerializable Implementation

        void System.Runtime.Serialization.ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        #endregion //ISerializable Implementation

        #region RadialMenuNumericGaugeToolTickmarkTypeConverter

        /// <summary>
        /// TypeConverter for <see cref="NumericGaugeToolTickmark"/> . 
        /// Enables design-time support in the property grid.</summary>
		public sealed class RadialMenuNumericGaugeToolTickmarkTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
            /// Returns whether this converter can convert the object to the specified type
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{

				if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}


			/// <summary>
			/// Converts the object to the specified type.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));
				}
				if (destinationType == typeof(InstanceDescriptor) && value is NumericGaugeToolTickmark)
				{
					NumericGaugeToolTickmark tickmarkSettings = (NumericGaugeToolTickmark)value;

                    System.Reflection.ConstructorInfo constructorInfo;
                    // Value is passed to the int constructor only when it differs from the
                    // default. Otherwise the parameterless constructor is chosen.
                    bool shouldSerializeValue = tickmarkSettings.ShouldSerializeValue();
                    List<Type> listTypes = new List<Type>();
                    List<object> arguementsForConstructor = new List<object>();
                    if (shouldSerializeValue)
                    {

                        listTypes.Add(typeof(Int32));
                        arguementsForConstructor.Add(tickmarkSettings.Value);
                    }
                    constructorInfo =
						tickmarkSettings.GetType().GetConstructor(listTypes.ToArray());
					if (constructorInfo != null)
					{
						// Set this variable to false if you want to serialize all the properties using instance descriptor.
						bool arguementsForConstructorInUse = !tickmarkSettings.ShouldSerializeHelper(true);

						// If no matching constructor is found, the code falls through to the base
						// conversion.
						return new InstanceDescriptor(constructorInfo, arguementsForConstructor.ToArray(), arguementsForConstructorInUse);
					}
					
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
        }
        #endregion // RadialMenuNumericGaugeToolTickmarkTypeConverter
    }
}
