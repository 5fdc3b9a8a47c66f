// Stand-in for the outside client of a remote telemetry service, which can't be had here: instead
// of sending, it appends each event as one JSON line to a local events file.
using System;
using System.IO;
using System.Text.Json;

namespace Lenovo.VantageService.Utilities.TelemetryClient
{
    /// <summary>
    /// Logs events for one app, named by its app name, version and app ID.
    /// </summary>
    public class TelemetryLogger
    {
        private readonly string appName;
        private readonly string appVersion;
        private readonly string appId;

        public TelemetryLogger(string appName, string appVersion, string appId)
        {
            this.appName = appName;
            this.appVersion = appVersion;
            this.appId = appId;
        }

        /// <summary>
        /// Appends one JSON line to the file named by TELEMETRY_EVENTS_FILE, else to
        /// telemetry-events.jsonl in the current directory; a failed write throws.
        /// </summary>
        public void LogEvent(string eventName, object properties, object extra)
        {
            string path = Environment.GetEnvironmentVariable("TELEMETRY_EVENTS_FILE") ?? "telemetry-events.jsonl";
            string line = JsonSerializer.Serialize(new { appName, appVersion, appId, eventName, properties });
            File.AppendAllText(path, line + "\n");
        }
    }
}
