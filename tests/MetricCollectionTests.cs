/*
 * Checks that both MetricCollection sends log one hotkey event under their own app ID, and that a
 * failed write becomes false. Each test first sets TELEMETRY_EVENTS_FILE, which the event logger
 * reads on every write: success tests use a fresh temp file, the failure test a directory. The
 * service send is reached through reflection, the add-in send directly, and both share one
 * assertion helper.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Xunit;

namespace TelemetrylibAddinbridge.Tests
{
    /// <summary>
    /// One class, since the singleton and TELEMETRY_EVENTS_FILE are process-wide.
    /// </summary>
    public class MetricCollectionTests
    {
        /// <summary>
        /// The static service send: the one public static bool send declared beside the add-in send.
        /// </summary>
        private static bool SendAsService(string strName, string strValue, string strState)
        {
            // Single throws unless exactly one declared public static bool method besides the
            // add-in send exists, so adding another breaks every service test.
            MethodInfo send = typeof(MetricCollection).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Single(m => m.ReturnType == typeof(bool) && m.Name != nameof(MetricCollection.SendTelemetryDataAsAddin));
            return (bool)send.Invoke(null, new object[] { strName, strValue, strState });
        }

        private static void AssertSendLogsOneEvent(Func<string, string, string, bool> send, string appId)
        {
            // GetTempFileName creates the file empty, so Assert.Single catches both a missing
            // write and a doubled one.
            string path = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("TELEMETRY_EVENTS_FILE", path);
            Assert.True(send("Fn+F4", "mute", "on"));
            JsonElement line = JsonDocument.Parse(Assert.Single(File.ReadAllLines(path))).RootElement;
            Assert.Equal(appId, line.GetProperty("appId").GetString());
            Assert.Equal("KbdHotkeyPress", line.GetProperty("eventName").GetString());
            JsonElement properties = line.GetProperty("properties");
            Assert.Equal("Fn+F4", properties.GetProperty("name").GetString());
            Assert.Equal("mute", properties.GetProperty("value").GetString());
            Assert.Equal("on", properties.GetProperty("state").GetString());
        }

        [Fact]
        public void ServiceSendLogsOneEventAsServiceApp()
        {
            AssertSendLogsOneEvent(SendAsService, "YOUR_SERVICE_APP_ID");
        }

        [Fact]
        public void AddinSendLogsOneEventAsAddinApp()
        {
            AssertSendLogsOneEvent(MetricCollection.SendTelemetryDataAsAddin, "YOUR_ADDIN_APP_ID");
        }

        [Fact]
        public void FailedSendReturnsFalse()
        {
            // A directory path makes the append throw, which both sends must report as false.
            Environment.SetEnvironmentVariable("TELEMETRY_EVENTS_FILE", Path.GetTempPath());
            Assert.False(SendAsService("Fn+F4", "mute", "on"));
            Assert.False(MetricCollection.SendTelemetryDataAsAddin("Fn+F4", "mute", "on"));
        }
    }
}
