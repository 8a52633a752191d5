// Stand-in for SQL Server's built-in functions that SQLite lacks (GETDATE, NEWID, CAST/CONVERT,
// DATEADD, DATEDIFF, DATEPART ...), registered on every SQLite connection.
using System;
using System.Globalization;

namespace SqlServer
{
    public static class Functions
    {
        static string D(DateTime d) => d.ToString(Values.DateFormat, CultureInfo.InvariantCulture);
        static DateTime Date(object v) => v is string s ? Values.ParseDate(s) : new DateTime(1900, 1, 1).AddDays(Convert.ToDouble(v, CultureInfo.InvariantCulture));
        static double Num(object v) => v is string s ? double.Parse(s, CultureInfo.InvariantCulture) : Convert.ToDouble(v, CultureInfo.InvariantCulture);

        static string Part(object p)
        {
            switch (((string)p).ToLowerInvariant())
            {
                case "yy": case "yyyy": case "year": return "year";
                case "qq": case "q": case "quarter": return "quarter";
                case "mm": case "m": case "month": return "month";
                case "dy": case "y": case "dayofyear": return "dayofyear";
                case "dd": case "d": case "day": return "day";
                case "wk": case "ww": case "week": return "week";
                case "dw": case "weekday": return "weekday";
                case "hh": case "hour": return "hour";
                case "mi": case "n": case "minute": return "minute";
                case "ss": case "s": case "second": return "second";
                case "ms": case "millisecond": return "millisecond";
                default: throw new ArgumentException("unknown date part " + p);
            }
        }

        public static void Register(SqliteDb db)
        {
            db.CreateFunction("tsql_now", 0, a => D(DateTime.Now));
            db.CreateFunction("tsql_utcnow", 0, a => D(DateTime.UtcNow));
            db.CreateFunction("tsql_newid", 0, a => Guid.NewGuid().ToString("D"));
            db.CreateFunction("tsql_cast", 2, a => Values.ToStorage(Values.FromStorage(a[1], SqlType.Parse((string)a[0]))));
            db.CreateFunction("tsql_jsondate", 1, a => a[0] == null ? null : Json.DateText(Date(a[0])));
            db.CreateFunction("tsql_objname", 1, a =>
            {
                if (a[0] == null) return null;
                var s = a[0].ToString();
                var i = s.LastIndexOf('.');
                return s.Substring(i + 1).Trim('[', ']', '"');
            });
            // A string counts as numeric only if it parses as a floating-point number, so '$' and
            // '1,000' give 0 here, unlike SQL Server's ISNUMERIC, which returns 1 for both.
            db.CreateFunction("tsql_isnumeric", 1, a => a[0] is long || a[0] is double || a[0] is string s && double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1L : 0L);
            db.CreateFunction("tsql_math_floor", 1, a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Floor(Num(a[0])));
            db.CreateFunction("tsql_math_ceiling", 1, a => a[0] == null ? null : a[0] is long ? a[0] : (object)Math.Ceiling(Num(a[0])));
            db.CreateFunction("tsql_math_sign", 1, a => a[0] == null ? null : (object)(long)Math.Sign(Num(a[0])));
            db.CreateFunction("tsql_math_sqrt", 1, a => a[0] == null ? null : (object)Math.Sqrt(Num(a[0])));
            db.CreateFunction("tsql_math_power", 2, a => a[0] == null || a[1] == null ? null : (object)Math.Pow(Num(a[0]), Num(a[1])));
            db.CreateFunction("tsql_dateadd", 3, a =>
            {
                if (a[1] == null || a[2] == null) return null;
                var d = Date(a[2]);
                long n = (long)Math.Truncate(Num(a[1]));
                switch (Part(a[0]))
                {
                    case "year": d = d.AddYears((int)n); break;
                    case "quarter": d = d.AddMonths((int)n * 3); break;
                    case "month": d = d.AddMonths((int)n); break;
                    case "dayofyear": case "day": case "weekday": d = d.AddDays(n); break;
                    case "week": d = d.AddDays(n * 7); break;
                    case "hour": d = d.AddHours(n); break;
                    case "minute": d = d.AddMinutes(n); break;
                    case "second": d = d.AddSeconds(n); break;
                    case "millisecond": d = d.AddMilliseconds(n); break;
                }
                return D(d);
            });
            // DATEDIFF counts the boundaries crossed between the two dates, as SQL Server does
            db.CreateFunction("tsql_datediff", 3, a =>
            {
                if (a[1] == null || a[2] == null) return null;
                DateTime x = Date(a[1]), y = Date(a[2]);
                switch (Part(a[0]))
                {
                    case "year": return (long)(y.Year - x.Year);
                    case "quarter": return (long)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3);
                    case "month": return (long)((y.Year - x.Year) * 12 + y.Month - x.Month);
                    case "dayofyear": case "day": case "weekday": return (long)(y.Date - x.Date).TotalDays;
                    case "week": return (long)((y.Date.AddDays(-(int)y.DayOfWeek) - x.Date.AddDays(-(int)x.DayOfWeek)).TotalDays / 7);
                    case "hour": return (long)(Trunc(y, TimeSpan.TicksPerHour) - Trunc(x, TimeSpan.TicksPerHour));
                    case "minute": return (long)(Trunc(y, TimeSpan.TicksPerMinute) - Trunc(x, TimeSpan.TicksPerMinute));
                    case "second": return (long)(Trunc(y, TimeSpan.TicksPerSecond) - Trunc(x, TimeSpan.TicksPerSecond));
                    default: return (long)(Trunc(y, TimeSpan.TicksPerMillisecond) - Trunc(x, TimeSpan.TicksPerMillisecond));
                }
            });
            db.CreateFunction("tsql_datepart", 2, a => a[1] == null ? null : (object)DatePart(a[0], Date(a[1])));
            db.CreateFunction("tsql_datename", 2, a =>
            {
                if (a[1] == null) return null;
                var d = Date(a[1]);
                switch (Part(a[0]))
                {
                    case "month": return CultureInfo.InvariantCulture.DateTimeFormat.GetMonthName(d.Month);
                    case "weekday": return d.DayOfWeek.ToString();
                    default: return DatePart(a[0], d).ToString(CultureInfo.InvariantCulture);
                }
            });
        }

        static long DatePart(object part, DateTime d)
        {
                switch (Part(part))
                {
                    case "year": return (long)d.Year;
                    case "quarter": return (long)((d.Month - 1) / 3 + 1);
                    case "month": return (long)d.Month;
                    case "dayofyear": return (long)d.DayOfYear;
                    case "day": return (long)d.Day;
                    // Weeks and weekdays always start on Sunday here, whatever SET DATEFIRST says;
                    // SQL Server shifts both with DATEFIRST.
                    case "week": return (long)((d.DayOfYear + (int)new DateTime(d.Year, 1, 1).DayOfWeek - 1) / 7 + 1);
                    case "weekday": return (long)d.DayOfWeek + 1;
                    case "hour": return (long)d.Hour;
                    case "minute": return (long)d.Minute;
                    case "second": return (long)d.Second;
                    default: return (long)d.Millisecond;
                }
        }

        static long Trunc(DateTime d, long unit) => d.Ticks / unit;
    }
}
