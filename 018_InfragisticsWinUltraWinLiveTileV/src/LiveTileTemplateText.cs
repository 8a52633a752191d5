using System;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Resources=Infragistics.Shared.SR;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinLiveTileView
{
    /// <summary>
    /// Provides formatting and content information for a <see cref="TileTemplateText"/> element.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class LiveTileTemplateText : 
        SubObjectBase, ISerializable
    {
        /// <summary>
        /// Receives change notifications; when it is content that shows a logo it also shortens
        /// MaxLines.
        /// </summary>
        internal IPropChangeNotify notify;

        private TileTemplateTextSize textSize = TileTemplateTextSize.Normal;
        private bool bold;
        private int maxLines = 1;
        private string text;
        private string defaultText;

        #region Constructor

        internal LiveTileTemplateText(string defaultText, TileTemplateTextSize textSize, bool bold, int maxLines)
        {
            this.defaultText = defaultText;
            this.textSize = textSize;
            this.bold = bold;
            this.maxLines = maxLines;
        }

        internal void Initialize(IPropChangeNotify notify)
        {
            this.notify = notify;
        }
        #endregion // Constructor

        #region Object Model

        #region Public Members

        #region Bold

        /// <summary>
        /// Returns true if the text should be displayed in bold.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool Bold
        {
            get { return this.bold; }
        }
        #endregion // Bold

        #region TextSize

        /// <summary>
        /// Returns the size of the text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public TileTemplateTextSize TextSize
        {
            get { return this.textSize; }
        }

        #endregion // TextSize

        #region Text

        /// <summary>
        /// Returns or sets the text.
        /// </summary>
        [LocalizedDescription("LD_LiveTileTemplateText_Text")]
        [LocalizedCategory("LC_Misc")]
        public string Text
        {
            get 
            {
                // A null text falls back to the default text, so setting an empty string is
                // different from resetting and is persisted.
                if (this.text == null)
                {
                    if (string.IsNullOrEmpty(this.defaultText))
                        return String.Empty;

                    return this.defaultText;
                }

                return this.text;
            }
            set
            {
                if (value != this.text)
                {
                    this.text = value;

                    this.RaisePropChange(PropertyIds.Text);
                }
            }

        }

        /// <summary>
        /// Returns true if the <see cref="Text"/> should be persisted.
        /// </summary>
        /// <returns>True if the text should be persisted, false otherwise.</returns>
        protected bool ShouldSerializeText()
        {
            return this.text != null;
        }

        /// <summary>
        /// Resets the <see cref="Text"/> so that the default text is used.
        /// </summary>
        protected void ResetText()
        {
            this.Text = null;
        }

        #endregion // Text

        #region MaxLines
        /// <summary>
        /// Returns the maximum number of lines that can be used to display the text.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public int MaxLines
        {
            // one line is left for the logo when the owning content displays one
            get 
            {
                // With a logo one line is given up, so 3 becomes 2; a single line is never reduced
                // to 0.
                int count = this.maxLines;
                
                if (count > 1)
                {
                    LiveTileContentBase content = this.notify as LiveTileContentBase;
                    if (content != null && content.LogoType != Internal.LogoType.None)
                        count--;
                }

                return count;
            }
        } 
        #endregion // MaxLines

        #region Wrap
        /// <summary>
        /// Returns whether the text can wrap.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [Browsable(false)]
        public bool Wrap
        {
            // Based on the stored count, so a two-line entry still wraps even when the logo leaves
            // it one line.
            get { return this.maxLines > 1; }
        }
        #endregion // Wrap

        #endregion // Public Members

        #region Private Methods

        private void RaisePropChange(PropertyIds propId)
        {
            if (this.notify != null)    
                this.notify.RaisePropChange( new PropChangeInfo(this, propId, null));
        }

        #endregion // Private Methods

        #endregion // Object Model

        #region Base Class Overrides

        #region ShouldSerialize
        /// <summary>
        /// Returns true if any property should be persisted.
        /// </summary>
        protected internal virtual bool ShouldSerialize()
        {
            return ShouldSerializeText();
        }
        #endregion // ShouldSerialize

        #region Reset
        /// <summary>
        /// Resets the properties to their default values.
        /// </summary>
        protected internal virtual void Reset()
        {
            this.ResetText();
        }
        #endregion // Reset

        #endregion // Base Class Overrides

        /// <summary>
        /// Returns the string representing the element.
        /// </summary>
        /// <returns>A string representing the element.</returns>
        public override string ToString()
        {
            return this.Text;
        }
   
        #region Internal Methods

        /// <summary>
        /// Allocates only when the array is null, so an existing array of any length is kept.
        /// </summary>
        internal static void CreateArray(int elements, ref LiveTileTemplateText[] value)
        {
            if (value == null)
                value = new LiveTileTemplateText[elements];
        }

        internal static void GetText(LiveTileTemplateText[] value, out string text, out int lines)
        {
            text = null;
            lines = 0;
            // create a buffer for the text of the elements
            StringBuilder buffer = new StringBuilder();

            // make sure the array isn't null or empty
            if (value == null || value.Length == 0)
                return;

            foreach (LiveTileTemplateText data in value)
            {
                // Entries must be non-null. Empty lines are skipped, so lines counts only text
                // added; with none, text stays null and not empty.
                string tmp = data.Text;

                if (!string.IsNullOrEmpty(tmp))
                {
                    // AppendLine adds a line break after every entry, the last one included.
                    buffer.AppendLine(data.Text);
                    lines++;
                }
                    
            }

            if (lines > 0)
                text = buffer.ToString();
        }
        #endregion // Internal Methods

        #region ISerializable Members

        #region Constructor

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected LiveTileTemplateText(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                switch (entry.Name)
                {
                    case "TextSize":
                        this.textSize = (TileTemplateTextSize)Utils.DeserializeProperty(entry, typeof(TileTemplateTextSize), TileTemplateTextSize.Normal);
                        break;
                    case "DefaultText":
                        this.defaultText = Utils.DeserializeProperty(entry, typeof(string), null) as string;
                        break;
                    case "Bold":
                        this.bold = (bool)Utils.DeserializeProperty(entry, typeof(bool), false);
                        break;
                    case "MaxLines":
                        this.maxLines = (int)Utils.DeserializeProperty(entry, typeof(int), 1);
                        break;
                    case "Text":
                        this.text = Utils.DeserializeProperty(entry, typeof(string), null) as string;
                        break;
                    case "Tag":
                        this.DeserializeTag(entry);
                        break;
                }
            }
        }

        #endregion //Constructor

        #region GetObjectData
        /// <summary>
        /// Populates the <see cref="SerializationInfo"/> with the data needed to serialize the object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (!string.IsNullOrEmpty(this.defaultText))
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DefaultText", this.defaultText);

            if (this.textSize != TileTemplateTextSize.Normal)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TextSize", this.textSize);

            if (this.bold)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Bold", this.bold);

            // A count of 1 is the default and is not written; the constructor falls back to 1 when
            // the entry is missing.
            if (this.maxLines > 1)
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MaxLines", this.maxLines);

            if (this.ShouldSerializeText())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Text", this.text);
            
            if (this.ShouldSerializeTag())
                this.SerializeTag(info);
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        #endregion // GetObjectData
	
        #endregion // ISerializable Members
    }

}
