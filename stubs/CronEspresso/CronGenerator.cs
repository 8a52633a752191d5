// Stand-in for the CronEspresso library (CronEspresso.NETCore): builds Quartz-style cron
// expressions (seconds minutes hours day-of-month month day-of-week) for common schedules.
// 001's settings screen fills its update-schedule grid with these.
using System;
using CronEspresso.NETCore.Enums;

namespace CronEspresso.NETCore.Enums
{
    /// <summary>Which occurrence of a weekday in the month a monthly schedule runs on.</summary>
    public enum TimeOfMonthToRun
    {
        First = 1,
        Second = 2,
        Third = 3,
        Fourth = 4,
        Last = 5
    }
}

namespace CronEspresso.NETCore
{
    public static class CronGenerator
    {
        /// <summary>Every day at the given time of day.</summary>
        public static string GenerateDailyCronExpression(TimeSpan timeOfDay)
        {
            return $"{TimeFields(timeOfDay)} * * ?";
        }

        /// <summary>Every given number of minutes, from the top of the hour.</summary>
        public static string GenerateMinutesCronExpression(int minutes)
        {
            if (minutes < 1 || minutes > 59)
                throw new ArgumentOutOfRangeException(nameof(minutes), "The interval must be 1 to 59 minutes.");
            return $"0 0/{minutes} * * * ?";
        }

        /// <summary>Every week on the given day at the given time of day.</summary>
        public static string GenerateSetDayCronExpression(TimeSpan timeOfDay, DayOfWeek dayOfWeek)
        {
            return $"{TimeFields(timeOfDay)} ? * {QuartzDay(dayOfWeek)}";
        }

        /// <summary>
        /// On the given occurrence of a weekday in the month (e.g. the last Friday), every
        /// given number of months, at the given time of day.
        /// </summary>
        public static string GenerateSetDayMonthlyCronExpression(TimeSpan timeOfDay, TimeOfMonthToRun timeOfMonth, DayOfWeek dayOfWeek, int monthInterval)
        {
            if (monthInterval < 1 || monthInterval > 12)
                throw new ArgumentOutOfRangeException(nameof(monthInterval), "The interval must be 1 to 12 months.");
            string day = timeOfMonth == TimeOfMonthToRun.Last
                ? QuartzDay(dayOfWeek) + "L"
                : QuartzDay(dayOfWeek) + "#" + (int)timeOfMonth;
            return $"{TimeFields(timeOfDay)} ? 1/{monthInterval} {day}";
        }

        private static string TimeFields(TimeSpan timeOfDay)
        {
            if (timeOfDay < TimeSpan.Zero || timeOfDay >= TimeSpan.FromDays(1))
                throw new ArgumentOutOfRangeException(nameof(timeOfDay), "The time must lie within one day.");
            return $"{timeOfDay.Seconds} {timeOfDay.Minutes} {timeOfDay.Hours}";
        }

        // Quartz numbers the days of the week from 1 (Sunday) to 7 (Saturday).
        private static int QuartzDay(DayOfWeek dayOfWeek)
        {
            return (int)dayOfWeek + 1;
        }
    }
}
