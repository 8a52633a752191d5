// Stand-in for the CronExpressionDescriptor library: turns a cron expression into an English
// sentence. It reads Unix (minute hour day month weekday, Sunday = 0) and Quartz (seconds first,
// optional year, Sunday = 1) expressions with *, ?, lists, ranges, steps, L, W and #.
// 001 shows the sentence beside each update schedule.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace CronExpressionDescriptor
{
    public static class ExpressionDescriptor
    {
        private static readonly string[] MonthNames = CultureInfo.InvariantCulture.DateTimeFormat.MonthNames;
        private static readonly string[] DayNames = CultureInfo.InvariantCulture.DateTimeFormat.DayNames;
        private static readonly string[] MonthAbbreviations = { "JAN", "FEB", "MAR", "APR", "MAY", "JUN", "JUL", "AUG", "SEP", "OCT", "NOV", "DEC" };
        private static readonly string[] DayAbbreviations = { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };

        /// <summary>Describes the cron expression in English.</summary>
        public static string GetDescription(string expression)
        {
            if (string.IsNullOrWhiteSpace(expression))
                throw new ArgumentException("The cron expression is empty.", nameof(expression));
            string[] fields = expression.Trim().ToUpperInvariant().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (fields.Length < 5 || fields.Length > 7)
                throw new FormatException($"A cron expression has 5 to 7 fields; \"{expression}\" has {fields.Length}.");
            bool quartz = fields.Length > 5;
            if (!quartz)
                fields = new[] { "0" }.Concat(fields).ToArray();

            var parts = new List<string> { DescribeTime(fields[0], fields[1], fields[2]) };
            parts.Add(DescribeDayOfMonth(fields[3]));
            // Quartz-length expressions count Sunday as 1 here, while the library counts weekdays
            // from 0 by default unless its options say otherwise.
            parts.Add(DescribeDayOfWeek(fields[5], quartz ? 1 : 0));
            parts.Add(DescribeField(fields[4], "month", "months", "only in", m => MonthName(m)));
            if (fields.Length > 6)
                parts.Add(DescribeField(fields[6], "year", "years", "only in", y => y));
            string text = string.Join(", ", parts.Where(p => p.Length > 0));
            return char.ToUpperInvariant(text[0]) + text.Substring(1);
        }

        private static string DescribeTime(string seconds, string minutes, string hours)
        {
            if (IsNumber(seconds) && IsNumber(minutes) && IsNumber(hours))
                return "at " + Clock(hours, minutes, seconds);
            if (IsNumber(seconds) && IsNumber(minutes) && IsPlainList(hours))
                return "at " + JoinAnd(hours.Split(',').Select(h => Clock(h, minutes, seconds)));

            var parts = new List<string>();
            if (seconds == "*")
                parts.Add("every second");
            else if (seconds != "0")
                parts.Add(DescribeField(seconds, "second", "seconds", "at", s => s + " seconds past the minute"));
            if (minutes == "*")
                parts.Add(seconds == "0" ? "every minute" : "");
            else if (IsNumber(minutes))
                parts.Add(Number(minutes) == 0 ? "every hour" : $"at {Number(minutes)} minutes past the hour");
            else
                parts.Add(DescribeField(minutes, "minute", "minutes", "at minutes", m => m));
            if (hours != "*")
            {
                if (hours.Contains("-") && !hours.Contains("/") && !hours.Contains(","))
                {
                    string[] range = hours.Split('-');
                    parts.Add($"between {Clock(range[0], "0", "0")} and {Clock(range[1], "59", "0")}");
                }
                else
                    parts.Add(DescribeField(hours, "hour", "hours", "at", h => Clock(h, "0", "0")));
            }
            return string.Join(", ", parts.Where(p => p.Length > 0));
        }

        private static string DescribeDayOfMonth(string field)
        {
            if (field == "*" || field == "?")
                return "";
            if (field == "L")
                return "on the last day of the month";
            if (field == "LW")
                return "on the last weekday of the month";
            if (field.StartsWith("L-"))
                return $"{Number(field.Substring(2))} days before the last day of the month";
            if (field.EndsWith("W"))
                return $"on the weekday nearest day {Number(field.TrimEnd('W'))} of the month";
            return DescribeField(field, "day", "days", "on", d => "day " + d) + (field.Contains("/") ? "" : " of the month");
        }

        private static string DescribeDayOfWeek(string field, int firstDay)
        {
            if (field == "*" || field == "?")
                return "";
            Func<string, string> day = d => DayName(d, firstDay);
            if (field.EndsWith("L"))
                return $"on the last {day(field.TrimEnd('L'))} of the month";
            int hash = field.IndexOf('#');
            if (hash > 0)
            {
                string[] ordinals = { "first", "second", "third", "fourth", "fifth" };
                int occurrence = Number(field.Substring(hash + 1));
                if (occurrence < 1 || occurrence > 5)
                    throw new FormatException($"\"{field}\" names no occurrence of a weekday in a month.");
                return $"on the {ordinals[occurrence - 1]} {day(field.Substring(0, hash))} of the month";
            }
            if (field.Contains("-") && !field.Contains("/") && !field.Contains(","))
            {
                string[] range = field.Split('-');
                return $"{day(range[0])} through {day(range[1])}";
            }
            return DescribeField(field, "day of the week", "days of the week", "only on", day);
        }

        /// <summary>
        /// Describes a general field: "*", a step ("a/n" or "*/n"), a range ("a-b") or a list
        /// ("a,b,c") whose items may themselves be ranges.
        /// </summary>
        private static string DescribeField(string field, string unit, string units, string prefix, Func<string, string> name)
        {
            if (field == "*" || field == "?")
                return "";
            int slash = field.IndexOf('/');
            if (slash >= 0)
            {
                int step = Number(field.Substring(slash + 1));
                string start = field.Substring(0, slash);
                string every = step == 1 ? $"every {unit}" : $"every {step} {units}";
                if (start == "*" || start == "0" || (start == "1" && (unit == "month" || unit == "day")))
                    return every;
                if (start.Contains("-"))
                {
                    string[] range = start.Split('-');
                    return $"{every}, {name(range[0])} through {name(range[1])}";
                }
                return $"{every}, starting at {name(start)}";
            }
            var items = field.Split(',').Select(item =>
            {
                if (!item.Contains("-"))
                    return name(item);
                string[] range = item.Split('-');
                return $"{name(range[0])} through {name(range[1])}";
            });
            return $"{prefix} {JoinAnd(items)}";
        }

        private static string Clock(string hours, string minutes, string seconds)
        {
            int h = Number(hours), m = Number(minutes), s = Number(seconds);
            if (h > 23 || m > 59 || s > 59)
                throw new FormatException($"{hours}:{minutes}:{seconds} is no time of day.");
            return s == 0 ? $"{h:00}:{m:00}" : $"{h:00}:{m:00}:{s:00}";
        }

        private static string MonthName(string month)
        {
            int index = Array.IndexOf(MonthAbbreviations, month);
            int number = index >= 0 ? index + 1 : Number(month);
            if (number < 1 || number > 12)
                throw new FormatException($"\"{month}\" is no month.");
            return MonthNames[number - 1];
        }

        private static string DayName(string day, int firstDay)
        {
            int index = Array.IndexOf(DayAbbreviations, day);
            if (index >= 0)
                return DayNames[index];
            int number = Number(day) - firstDay;
            if (number == 7 && firstDay == 0)
                number = 0;
            if (number < 0 || number > 6)
                throw new FormatException($"\"{day}\" is no day of the week.");
            return DayNames[number];
        }

        private static string JoinAnd(IEnumerable<string> items)
        {
            var list = items.ToList();
            return list.Count == 1 ? list[0] : string.Join(", ", list.Take(list.Count - 1)) + " and " + list[list.Count - 1];
        }

        private static bool IsNumber(string field)
        {
            return field.Length > 0 && field.All(char.IsDigit);
        }

        private static bool IsPlainList(string field)
        {
            return field.Split(',').All(IsNumber);
        }

        private static int Number(string text)
        {
            int value;
            if (!int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out value))
                throw new FormatException($"\"{text}\" is not a number.");
            return value;
        }
    }
}
