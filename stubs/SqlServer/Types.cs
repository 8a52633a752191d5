// Stand-in for SQL Server's type system: the T-SQL types the program's schema and parameters use,
// how their values are kept in SQLite and how they come back.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public enum Kind { Unknown, Bit, TinyInt, SmallInt, Int, BigInt, Real, Float, Decimal, DateTime, Date, Time, Guid, NVarChar, VarBinary, Json }

    public struct SqlType
    {
        public Kind Kind;
        public byte Precision, Scale;
        public SqlType(Kind k, byte p = 0, byte s = 0) { Kind = k; Precision = p; Scale = s; }
        public static readonly SqlType Unknown = new SqlType(Kind.Unknown);
        public bool IsNumeric => Kind >= Kind.Bit && Kind <= Kind.Decimal;
        public bool IsText => Kind == Kind.NVarChar || Kind == Kind.Json;
        public override string ToString() => Kind.ToString();

        /// <summary>The type a T-SQL type name stands for ("nvarchar(200)", "INTEGER", "uniqueidentifier" ...).</summary>
        public static SqlType Parse(string name)
        {
            if (string.IsNullOrEmpty(name)) return Unknown;
            var m = Regex.Match(name.Trim().ToLowerInvariant(), @"^\[?([a-z0-9_ ]+?)\]?\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?$");
            if (!m.Success) return Unknown;
            switch (m.Groups[1].Value.Trim())
            {
                case "bit": return new SqlType(Kind.Bit);
                case "tinyint": return new SqlType(Kind.TinyInt);
                case "smallint": return new SqlType(Kind.SmallInt);
                case "int": case "integer": return new SqlType(Kind.Int);
                case "bigint": return new SqlType(Kind.BigInt);
                case "real": return new SqlType(Kind.Real);
                case "float": return new SqlType(Kind.Float);
                case "decimal": case "numeric": case "money": case "smallmoney":
                    byte p = 18, s = 0;
                    if (m.Groups[2].Success) byte.TryParse(m.Groups[2].Value, out p);
                    if (m.Groups[3].Success) byte.TryParse(m.Groups[3].Value, out s);
                    // smallmoney gets the same precision 19 as money here, though SQL Server's
                    // smallmoney only holds about ±214,748.3647.
                    if (m.Groups[1].Value.EndsWith("money")) { p = 19; s = 4; }
                    return new SqlType(Kind.Decimal, p, s);
                case "datetime": case "datetime2": case "smalldatetime": case "datetimeoffset": return new SqlType(Kind.DateTime);
                case "date": return new SqlType(Kind.Date);
                case "time": return new SqlType(Kind.Time);
                case "uniqueidentifier": return new SqlType(Kind.Guid);
                case "nvarchar": case "varchar": case "nchar": case "char": case "text": case "ntext": case "sysname": case "xml": return new SqlType(Kind.NVarChar);
                case "varbinary": case "binary": case "image": case "rowversion": case "timestamp": return new SqlType(Kind.VarBinary);
                // A type name that is not listed gives Unknown in this stub, where SQL Server
                // reports that the type cannot be found.
                default: return Unknown;
            }
        }
    }

    /// <summary>Conversions between the values the client sends, the values SQLite keeps and the typed values sent back.</summary>
    public static class Values
    {
        public const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        static readonly string[] DateFormats = { DateFormat, "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss", "yyyyMMdd", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "HH:mm:ss.FFFFFFF", "HH:mm:ss" };

        /// <summary>The SQLite form of a client value: long, double, string, byte[] or null.</summary>
        public static object ToStorage(object v)
        {
            switch (v)
            {
                case null: return null;
                case DBNull _: return null;
                case bool b: return b ? 1L : 0L;
                case byte x: return (long)x;
                case sbyte x: return (long)x;
                case short x: return (long)x;
                case ushort x: return (long)x;
                case int x: return (long)x;
                case uint x: return (long)x;
                case long x: return x;
                case float x: return (double)x;
                case double x: return x;
                // Decimals are kept as double, so digits past about 15 significant ones are lost,
                // unlike SQL Server's decimal, which keeps up to 38.
                case decimal x: return (double)x;
                case DateTime d: return d.ToString(DateFormat, CultureInfo.InvariantCulture);
                // Only the clock time is kept and the offset is dropped, unlike SQL Server's
                // datetimeoffset, which stores the offset with the value.
                case DateTimeOffset d: return d.DateTime.ToString(DateFormat, CultureInfo.InvariantCulture);
                case TimeSpan t: return t.ToString("c", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString("D");
                case byte[] bytes: return bytes;
                default: return v.ToString();
            }
        }

        public static DateTime ParseDate(string s)
        {
            if (DateTime.TryParseExact(s.Trim(), DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
            return DateTime.Parse(s, CultureInfo.InvariantCulture);
        }

        static double Num(object v)
        {
            switch (v)
            {
                case long l: return l;
                case double d: return d;
                case string s: return s.Trim().Length == 0 ? 0 : double.Parse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);   // as SQL Server, '' converts to 0
                default: throw new FormatException("not a number");
            }
        }

        /// <summary>A stored value as the typed CLR value of <paramref name="t"/> (null for NULL).</summary>
        public static object FromStorage(object v, SqlType t)
        {
            if (v == null) return null;
            try
            {
                switch (t.Kind)
                {
                    case Kind.Bit:
                        if (v is string bs) { if (bs.Equals("true", StringComparison.OrdinalIgnoreCase)) return true; if (bs.Equals("false", StringComparison.OrdinalIgnoreCase)) return false; }
                        return Num(v) != 0;
                    case Kind.TinyInt: return (byte)Math.Truncate(Num(v));
                    case Kind.SmallInt: return (short)Math.Truncate(Num(v));
                    case Kind.Int: return v is long li ? (int)li : (int)Math.Truncate(Num(v));
                    case Kind.BigInt: return v is long lb ? lb : (long)Math.Truncate(Num(v));
                    case Kind.Real: return (float)Num(v);
                    case Kind.Float: return Num(v);
                    case Kind.Decimal:
                        var dec = v is long ld ? ld : v is string ds ? decimal.Parse(ds, NumberStyles.Float, CultureInfo.InvariantCulture) : (decimal)Num(v);
                        return Math.Round(dec, t.Scale, MidpointRounding.AwayFromZero);
                    case Kind.DateTime: case Kind.Date:
                        var dt = v is string s ? ParseDate(s) : new DateTime(1900, 1, 1).AddDays(Num(v));
                        return t.Kind == Kind.Date ? dt.Date : dt;
                    case Kind.Time: return v is string ts ? ParseDate(ts).TimeOfDay : TimeSpan.FromDays(Num(v));
                    case Kind.Guid: return v is byte[] gb && gb.Length == 16 ? new Guid(gb) : Guid.Parse(v.ToString());
                    case Kind.VarBinary: return v is byte[] b ? b : System.Text.Encoding.Unicode.GetBytes(v.ToString());
                    default:
                        switch (v)
                        {
                            case double d: return d.ToString("R", CultureInfo.InvariantCulture);
                            case byte[] bb: return BitConverter.ToString(bb);
                            default: return Convert.ToString(v, CultureInfo.InvariantCulture);
                        }
                }
            }
            catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException || e is ArgumentException)
            {
                throw new SqlError(245, 16, $"Conversion failed when converting the value '{v}' to data type {t.Kind.ToString().ToLowerInvariant()}.");
            }
        }

        /// <summary>The type of a client value whose type is not declared.</summary>
        public static SqlType TypeOf(object v)
        {
            switch (v)
            {
                case bool _: return new SqlType(Kind.Bit);
                case byte _: return new SqlType(Kind.TinyInt);
                case short _: return new SqlType(Kind.SmallInt);
                case int _: return new SqlType(Kind.Int);
                case long _: return new SqlType(Kind.BigInt);
                case float _: return new SqlType(Kind.Real);
                case double _: return new SqlType(Kind.Float);
                case decimal _: return new SqlType(Kind.Decimal, 38, 10);
                case DateTime _: return new SqlType(Kind.DateTime);
                case TimeSpan _: return new SqlType(Kind.Time);
                case Guid _: return new SqlType(Kind.Guid);
                case byte[] _: return new SqlType(Kind.VarBinary);
                default: return new SqlType(Kind.NVarChar);
            }
        }
    }

    /// <summary>An error the stand-in reports to the client the way SQL Server does (number, severity, text).</summary>
    public class SqlError : Exception
    {
        public int Number { get; }
        public byte Class { get; }
        public SqlError(int number, byte cls, string message) : base(message) { Number = number; Class = cls; }
    }
}
