using System;
using System.Collections.Generic;
using System.Globalization;

namespace WinGuiV4.Utilities
{
    /// <summary>
    /// Usage metrics (the *MetricsType enums) sent through the core's log system while the user lets metrics be sent (GlobalData.SendMetricsEnabled).
    /// LogMetric sends a metric once until ResetMetric; the *Always calls send each time.
    /// The trailing bool of the calls is passed on as the "flag" property.
    /// </summary>
    public class UserSessionLogger
    {
        public static UserSessionLogger Instance { get; } = new UserSessionLogger();

        private readonly HashSet<Enum> sentOnce = new HashSet<Enum>();

        public void LogMetric(Enum metric, bool flag)
        {
            lock (sentOnce)
            {
                if (!sentOnce.Add(metric))
                    return;
            }
            send(metric, 1, flag, null);
        }

        public void ResetMetric(Enum metric)
        {
            lock (sentOnce)
                sentOnce.Remove(metric);
        }

        public void LogMetricAlways(Enum metric, bool flag = false)
        {
            send(metric, 1, flag, null);
        }

        public void LogMetricAlways(Enum metric, int count, bool flag = false)
        {
            send(metric, count, flag, null);
        }

        public void LogMetricAlways(Enum metric, Dictionary<string, string> properties)
        {
            send(metric, 1, false, properties);
        }

        public void LogMetricAlways(Enum metric, string value, string detail, bool flag)
        {
            send(metric, 1, flag, new Dictionary<string, string> { { "value", value }, { "detail", detail } });
        }

        public void LogLinkMetricAlways(Enum metric, LinkMetricType linkType, bool flag = false)
        {
            send(metric, 1, flag, new Dictionary<string, string> { { "type", linkType.ToString() } });
        }

        public void LogLinkMetricFullAlways(Enum metric, LinkMetricType linkType, bool hasPassword, int expirationDays, int downloadLimit, bool flag)
        {
            send(metric, 1, flag, new Dictionary<string, string>
            {
                { "type", linkType.ToString() },
                { "password", hasPassword ? "y" : "n" },
                { "expirationDays", expirationDays.ToString(CultureInfo.InvariantCulture) },
                { "downloadLimit", downloadLimit.ToString(CultureInfo.InvariantCulture) },
            });
        }

        private void send(Enum metric, double value, bool flag, Dictionary<string, string> properties)
        {
            try
            {
                var global = App.Current?.Global;
                if (global?.Workspace == null || global.GlobalSpecificData == null || !global.GlobalSpecificData.SendMetricsEnabled)
                    return;
                properties = properties ?? new Dictionary<string, string>();
                properties["flag"] = flag ? "y" : "n";
                global.Workspace.GetLogSystem().LogMetric(metric.ToString(), value, properties);
            }
            catch (Exception)
            {
                // a metric is never worth a failure of the action it counts
            }
        }
    }
}
