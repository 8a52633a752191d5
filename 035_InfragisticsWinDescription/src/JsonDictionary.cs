using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Infragistics.Portable.Runtime;

namespace Infragistics.Win.Description
{
    /// <summary>
    /// The kind of a scalar JSON value.
    /// </summary>
    public enum JsonDictionaryValueType
    {
        StringValue,
        NumberValue,
        BooleanValue,
        NullValue
    }

    /// <summary>
    /// A node of a parsed JSON document: an object, an array or a scalar value.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public abstract class JsonDictionaryItem
    {
        /// <summary>
        /// Writes the node back as JSON text.
        /// </summary>
        public string ToJson()
        {
            StringBuilder sb = new StringBuilder();
            this.WriteJson(sb);
            return sb.ToString();
        }

        internal abstract void WriteJson(StringBuilder sb);

        internal static void WriteString(StringBuilder sb, string value)
        {
            sb.Append('"');
            foreach (char c in value)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }

    /// <summary>
    /// A JSON object; keys keep the order in which they were first set.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class JsonDictionaryObject : JsonDictionaryItem
    {
        /// <summary>
        /// _keys keeps first-set order for writing and _items holds the values. The setter adds a
        /// key to _keys only when it is new, so each key appears there once.
        /// </summary>
        private List<string> _keys = new List<string>();
        private Dictionary<string, JsonDictionaryItem> _items = new Dictionary<string, JsonDictionaryItem>();

        public JsonDictionaryItem this[string key]
        {
            // A missing key and a key set to null both read as null; ContainsKey tells them apart.
            get
            {
                JsonDictionaryItem item;
                return this._items.TryGetValue(key, out item) ? item : null;
            }
            set
            {
                // Replacing an existing key keeps its original position.
                if (!this._items.ContainsKey(key))
                {
                    this._keys.Add(key);
                }
                this._items[key] = value;
            }
        }

        public bool ContainsKey(string key)
        {
            return this._items.ContainsKey(key);
        }

        /// <summary>
        /// Returns a copy, so changing the array does not change the object.
        /// </summary>
        public string[] GetKeys()
        {
            return this._keys.ToArray();
        }

        /// <summary>
        /// Writes keys in first-set order with ", " and ": " separators and null entries as null,
        /// e.g. {"a": 1, "b": null}.
        /// </summary>
        internal override void WriteJson(StringBuilder sb)
        {
            sb.Append('{');
            for (int i = 0; i < this._keys.Count; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }
                WriteString(sb, this._keys[i]);
                sb.Append(": ");
                JsonDictionaryItem item = this._items[this._keys[i]];
                if (item == null)
                {
                    sb.Append("null");
                }
                else
                {
                    item.WriteJson(sb);
                }
            }
            sb.Append('}');
        }
    }

    /// <summary>
    /// A JSON array.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class JsonDictionaryArray : JsonDictionaryItem
    {
        public JsonDictionaryArray()
        {
            // Starts empty so writing works before Items is set; Items must not be null when
            // written.
            this.Items = new JsonDictionaryItem[0];
        }

        public JsonDictionaryItem[] Items { get; set; }

        internal override void WriteJson(StringBuilder sb)
        {
            sb.Append('[');
            for (int i = 0; i < this.Items.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(", ");
                }
                if (this.Items[i] == null)
                {
                    sb.Append("null");
                }
                else
                {
                    this.Items[i].WriteJson(sb);
                }
            }
            sb.Append(']');
        }
    }

    /// <summary>
    /// A JSON string, number (held as a double), boolean or null.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class JsonDictionaryValue : JsonDictionaryItem
    {
        public JsonDictionaryValueType Type { get; set; }

        public object Value { get; set; }

        internal override void WriteJson(StringBuilder sb)
        {
            // A null Value writes null whatever Type says.
            if (this.Value == null || this.Type == JsonDictionaryValueType.NullValue)
            {
                sb.Append("null");
                return;
            }
            switch (this.Type)
            {
                case JsonDictionaryValueType.BooleanValue:
                    // BooleanValue requires a bool in Value, or the cast throws.
                    sb.Append((bool)this.Value ? "true" : "false");
                    break;
                case JsonDictionaryValueType.NumberValue:
                    // Uses the invariant round-trip format, so 2.5 is written as 2.5 under any
                    // culture and a parsed double reads back the same.
                    sb.Append(Convert.ToDouble(this.Value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
                    break;
                // StringValue, and any other type, writes the ToString of Value as a quoted
                // string.
                default:
                    WriteString(sb, this.Value.ToString());
                    break;
            }
        }
    }

    /// <summary>
    /// Parses JSON text into <see cref="JsonDictionaryItem"/> nodes.
    /// </summary>
    [DontHide]
    [DontObfuscate]
    public class JsonDictionaryParser
    {
        /// <summary>
        /// Parse resets both fields, so one instance handles one parse at a time.
        /// </summary>
        private string _text;
        private int _pos;

        /// <summary>
        /// Parses one JSON value; text after it other than white space is an error.
        /// </summary>
        public JsonDictionaryItem Parse(string json)
        {
            this._text = json;
            this._pos = 0;
            JsonDictionaryItem item = this.ParseValue();
            // Trailing white space is allowed, but "1 x" fails "at 2". Empty input fails at 0 with
            // "unexpected end".
            this.SkipWhiteSpace();
            if (this._pos < this._text.Length)
            {
                throw this.Error("unexpected text after the value");
            }
            return item;
        }

        /// <summary>
        /// _pos is the zero-based character offset reached when the error was raised.
        /// </summary>
        private FormatException Error(string message)
        {
            return new FormatException("JSON: " + message + " at " + this._pos);
        }

        private void SkipWhiteSpace()
        {
            while (this._pos < this._text.Length && char.IsWhiteSpace(this._text[this._pos]))
            {
                this._pos++;
            }
        }

        /// <summary>
        /// Skipping white space moves _pos, so any token may be preceded by white space. At the end
        /// of the text this throws instead of returning a marker.
        /// </summary>
        private char Peek()
        {
            this.SkipWhiteSpace();
            if (this._pos >= this._text.Length)
            {
                throw this.Error("unexpected end");
            }
            return this._text[this._pos];
        }

        private void Expect(char c)
        {
            if (this.Peek() != c)
            {
                throw this.Error("'" + c + "' expected");
            }
            this._pos++;
        }

        private JsonDictionaryItem ParseValue()
        {
            char c = this.Peek();
            switch (c)
            {
                case '{':
                    return this.ParseObject();
                case '[':
                    return this.ParseArray();
                case '"':
                    return new JsonDictionaryValue { Type = JsonDictionaryValueType.StringValue, Value = this.ParseString() };
            }
            // Words are matched ordinal and case-sensitive at the current position, so "True"
            // falls through to number parsing and fails with "value expected".
            if (this.TryWord("true"))
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.BooleanValue, Value = true };
            }
            if (this.TryWord("false"))
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.BooleanValue, Value = false };
            }
            if (this.TryWord("null"))
            {
                return new JsonDictionaryValue { Type = JsonDictionaryValueType.NullValue, Value = null };
            }
            // Anything not recognised above is read as a number.
            return new JsonDictionaryValue { Type = JsonDictionaryValueType.NumberValue, Value = this.ParseNumber() };
        }

        private bool TryWord(string word)
        {
            if (string.CompareOrdinal(this._text, this._pos, word, 0, word.Length) == 0)
            {
                this._pos += word.Length;
                return true;
            }
            return false;
        }

        private JsonDictionaryObject ParseObject()
        {
            JsonDictionaryObject obj = new JsonDictionaryObject();
            this.Expect('{');
            if (this.Peek() == '}')
            {
                this._pos++;
                return obj;
            }
            while (true)
            {
                if (this.Peek() != '"')
                {
                    throw this.Error("property name expected");
                }
                string key = this.ParseString();
                this.Expect(':');
                // A duplicate key replaces the earlier value and keeps its first position.
                obj[key] = this.ParseValue();
                // The character after a value is consumed whether or not it is a separator. After
                // a comma a name must follow, so {"a": 1,} fails with "property name expected".
                char c = this.Peek();
                this._pos++;
                if (c == '}')
                {
                    return obj;
                }
                if (c != ',')
                {
                    throw this.Error("',' or '}' expected");
                }
            }
        }

        private JsonDictionaryArray ParseArray()
        {
            List<JsonDictionaryItem> items = new List<JsonDictionaryItem>();
            this.Expect('[');
            if (this.Peek() == ']')
            {
                this._pos++;
                return new JsonDictionaryArray { Items = items.ToArray() };
            }
            while (true)
            {
                // After a comma a value must follow, so [1,] reaches number parsing at ']' and
                // fails with "value expected".
                items.Add(this.ParseValue());
                char c = this.Peek();
                this._pos++;
                if (c == ']')
                {
                    return new JsonDictionaryArray { Items = items.ToArray() };
                }
                if (c != ',')
                {
                    throw this.Error("',' or ']' expected");
                }
            }
        }

        private string ParseString()
        {
            this.Expect('"');
            StringBuilder sb = new StringBuilder();
            while (true)
            {
                if (this._pos >= this._text.Length)
                {
                    throw this.Error("unterminated string");
                }
                // Raw characters, control characters included, are kept as they are.
                char c = this._text[this._pos++];
                if (c == '"')
                {
                    return sb.ToString();
                }
                if (c != '\\')
                {
                    sb.Append(c);
                    continue;
                }
                if (this._pos >= this._text.Length)
                {
                    throw this.Error("unterminated string");
                }
                char e = this._text[this._pos++];
                switch (e)
                {
                    case 'n': sb.Append('\n'); break;
                    case 'r': sb.Append('\r'); break;
                    case 't': sb.Append('\t'); break;
                    case 'b': sb.Append('\b'); break;
                    case 'f': sb.Append('\f'); break;
                    // Takes exactly four hex digits, giving one UTF-16 unit, so a character
                    // outside the basic plane needs two escapes.
                    case 'u':
                        if (this._pos + 4 > this._text.Length)
                        {
                            throw this.Error("bad \\u escape");
                        }
                        sb.Append((char)int.Parse(this._text.Substring(this._pos, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
                        this._pos += 4;
                        break;
                    // Any other escaped character stands for itself, so \", \\ and \/ give ", \
                    // and /.
                    default: sb.Append(e); break;
                }
            }
        }

        private double ParseNumber()
        {
            int start = this._pos;
            // Takes the longest run of these characters, then parses it: "-1.5e3" gives -1500,
            // while "1-2" is one run and fails. An empty run, as for a stray letter, also fails.
            while (this._pos < this._text.Length && "+-0123456789.eE".IndexOf(this._text[this._pos]) >= 0)
            {
                this._pos++;
            }
            double value;
            if (start == this._pos || !double.TryParse(this._text.Substring(start, this._pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw this.Error("value expected");
            }
            // Values are doubles, so integers above 2^53 lose precision: 9007199254740993 reads as
            // 9007199254740992.
            return value;
        }
    }
}
