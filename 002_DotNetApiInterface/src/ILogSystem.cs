/*
 * Logging and telemetry access: configuration and settings, error logging by severity, log upload,
 * named events, metrics, page views and device details. Events, metrics and page views carry
 * string key-value properties and return an error value.
 */
using System;
using System.Collections.Generic;
using DotNetApiInterface.Enums;

namespace DotNetApiInterface
{
    public interface ILogSystem : ICoreObject, IDisposable
    {
        ALogSystemConfig GetConfig();
        ALogSystemSettings GetSettings();
        void SetSettings(ALogSystemSettings settings);

        void Log(LogSeverity severity, IGarrimexError error);

        IGarrimexError SendLogs(IProgressProvider icp);

        IGarrimexError LogEvent(string eventName, IDictionary<string, string> properties);
        IGarrimexError LogMetric(string eventName, double value, IDictionary<string, string> properties);
        /// <summary>
        /// Aggregate form of LogMetric: it reports a count together with its average, minimum and
        /// maximum instead of a single value.
        /// </summary>
        IGarrimexError LogMetric(string eventName, UInt32 count, double avg, double min, double max, IDictionary<string, string> properties);
        IGarrimexError LogPageView(string pageName, TimeSpan duration, IDictionary<string, string> properties);

        void SetDeviceModelInfo(string deviceModel, KeyValuePair<UInt32, UInt32> deviceScreenResolution);
        void SetDeviceOsInfo(string deviceOsVersion, string deviceLanguage, string deviceLocale);
        void SetDeviceNetworkInfo(string deviceNetwork);
    }
}
