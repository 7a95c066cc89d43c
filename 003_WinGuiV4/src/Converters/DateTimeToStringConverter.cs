/*
 * Formats a DateTime for WPF bindings as a display string, picking one of several styles from the
 * boolean properties set on the converter instance. The checks run in a fixed order: the cast, the
 * optional clock time, the dotted numeric style, the unknown-date sentinel, relative interval
 * wording, then today, tomorrow and yesterday wording, and finally a month-and-day fallback.
 * Labels come from localized resources, and numbers and dates are written with the current UI
 * culture.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using WinGuiV4.Utilities;

namespace WinGuiV4.Converters
{
    /// <summary>
    /// Declares the conversion as DateTime to string for WPF; ConvertBack reuses the same
    /// formatting path.
    /// </summary>
    [ValueConversion(typeof(DateTime), typeof(string))]
    class DateTimeToStringConverter : IValueConverter
    {
        public bool PastDate { get; set; }
        public bool WithHourAndMinute { get; set; }
        public bool WithYear { get; set; }
        public bool IntervalMode { get; set; }
        public bool CloudBrowserFormat { get; set; }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            DateTime dt;
            // Any value that does not unbox to DateTime, including null, yields an empty string,
            // so no exception reaches the binding.
            try
            {
                dt = (DateTime)value;
            }
            catch (Exception)
            {
                return "";
            }

            string Hour = "";
            string Time = "";
            if (WithHourAndMinute)
            {
                // Builds a 12-hour clock: hour 0 becomes 12, hours 1 to 12 stay as they are, and
                // 13 to 23 drop by 12. For example, 14:05 gives "2:05" followed by the culture's
                // AM/PM designator.
                if (dt.Hour < 1) Hour = "12";
                else if (dt.Hour <= 12) Hour = dt.Hour.ToString(CultureInfo.CurrentUICulture);
                else Hour = (dt.Hour - 12).ToString(CultureInfo.CurrentUICulture);

                Time = Hour + ":" + dt.ToString("mm", CultureInfo.CurrentUICulture) + " " + dt.ToString("tt", CultureInfo.CurrentUICulture);
                // Outside the dotted style the time is appended after the date, so it carries its
                // own leading comma, as in ", 2:05 PM".
                if (!CloudBrowserFormat)
                {
                    Time = ", " + Time;
                }
            }
            // The dotted month.day.year style returns before the sentinel check, so MinValue and
            // MaxValue are printed here as plain dates.
            if (CloudBrowserFormat)
            {
                if (WithHourAndMinute)
                {
                    return dt.ToString("MM.dd.yyyy", CultureInfo.CurrentUICulture) + " " + Time;
                }
                else
                {
                    return dt.ToString("MM.dd.yyyy", CultureInfo.CurrentUICulture);
                }
            }

            // The minimum and maximum DateTime values mark an unknown date and get a resource
            // label instead of a date.
            if (dt == DateTime.MinValue || dt == DateTime.MaxValue)
            {
                return WinGuiV4.Properties.Resources.DateTime_Unknow;
            }

            // Relative wording never appends the Time suffix, and anything at or after the current
            // moment is labeled as future.
            if (IntervalMode)
            {
                if (dt >= DateTime.Now)
                {
                    return WinGuiV4.Properties.Resources.DateTime_Future;
                }

                // Thresholds are tried from smallest to largest and each count is truncated, so 90
                // seconds gives 1 minute and 5 hours 59 minutes gives 5 hours.
                TimeSpan span = DateTime.Now - dt;

                // Minutes
                if (span.TotalMinutes < 1)
                {
                    return SmartFormat.Smart.Format(WinGuiV4.Properties.Resources.RecentlyChanged_Seconds, (int)span.TotalSeconds);
                }

                // Hours
                if (span.TotalHours < 1)
                {
                    return SmartFormat.Smart.Format(WinGuiV4.Properties.Resources.RecentlyChanged_Minutes, (int)span.TotalMinutes);
                }

                // Days
                if (span.TotalDays < 1)
                {
                    return SmartFormat.Smart.Format(WinGuiV4.Properties.Resources.RecentlyChanged_Hours, (int)span.TotalHours);
                }

                // Yesterday
                if (span.Days == 1)
                {
                    // This is reached only once the span is at least a full day, so Days equal to
                    // 1 means between 24 and 48 hours ago.
                    return WinGuiV4.Properties.Resources.RecentlyChanged_Yesterday;
                }

                // Month?
                if (span.Days < 32)
                {
                    return SmartFormat.Smart.Format(WinGuiV4.Properties.Resources.RecentlyChanged_Days, (int)span.TotalDays);
                }

                // Past 31 whole days the count is in months of 31 days, truncated: 45 days gives 1
                // and 70 days gives 2.
                return SmartFormat.Smart.Format(WinGuiV4.Properties.Resources.RecentlyChanged_Months, ((int)span.TotalDays) / 31);
            }

            // The remaining styles compare calendar days by day of month only, and the current
            // time is read once so every comparison uses the same moment.
            DateTime Now = DateTime.Now;
            if (PastDate)
            {
                TimeSpan span = Now - dt;
                // Under 24 hours with the same day of month is today; under 24 hours on a
                // different day means midnight was crossed, so it reads as yesterday.
                if (span.Days < 1 && Now.Day == dt.Day) return WinGuiV4.Properties.Resources.DateTime_Today + Time;
                else if (span.Days < 1)
                {
                    return WinGuiV4.Properties.Resources.DateTime_Yesterday + Time;
                }
                else if (span.Days == 1)
                {
                    // For 24 to 48 hours, yesterday is used only if the day of month matches the
                    // day before now. Otherwise the value falls through and reads as the day
                    // before yesterday.
                    DateTime yesterday = Now - TimeSpan.FromDays(1);
                    if (yesterday.Day == dt.Day) return WinGuiV4.Properties.Resources.DateTime_Yesterday + Time;
                }
                if (span.Days <= 2)
                {
                    return WinGuiV4.Properties.Resources.DateTime_TheDayBeforeYesterday + Time;
                }
            }
            else
            {
                // Upcoming dates mirror the past case: under 24 hours on the same day is today.
                // Under 24 hours on another day, or one whole day landing on tomorrow's day of
                // month, is tomorrow, since && binds tighter than ||.
                TimeSpan span = dt - Now;
                if (span.Days < 1 && Now.Day == dt.Day) return WinGuiV4.Properties.Resources.DateTime_Today + Time;
                else if (span.Days < 1 || span.Days == 1 && (Now + TimeSpan.FromDays(1)).Day == dt.Day) return WinGuiV4.Properties.Resources.DateTime_Tomorrow + Time;
            }

            // Dates outside these windows fall back to the full month name and day, with the year
            // added when WithYear is set, followed by any time suffix.
            string formatstr = "MMMM d";
            if (WithYear) formatstr = "MMMM d yyyy";

            return dt.ToString(formatstr, CultureInfo.CurrentUICulture) + Time;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // This formats again rather than parsing, so a string coming back from the target
            // fails the cast and yields an empty string.
            return Convert(value, targetType, parameter, culture);
        }
    }

}
