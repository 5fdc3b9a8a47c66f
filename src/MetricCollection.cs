/*
 * Sends hotkey-press telemetry through one of two TelemetryLogger instances kept in static fields:
 * one created with the addin app id string and one with the service app id string. A lazily
 * created singleton builds both loggers in its private constructor on first use. Any failure while
 * building a logger is swallowed, so that logger can stay null. The static Send methods go through
 * GetInstance to the instance methods, which log a "KbdHotkeyPress" event and return whether a
 * logger accepted it.
 */
using Lenovo.VantageService.Utilities.TelemetryClient;
using Lenovo.VantageService.Utilities.LogUtil;
using System.Reflection;


namespace TelemetrylibAddinbridge
{
    public class MetricCollection
    {
        #region MetricCollection
        /// <summary>
        /// Runs only when GetInstance or a Send method finds no singleton yet, so each logger gets
        /// a single creation attempt. A logger that fails here stays null, and its Send method
        /// returns false for as long as the singleton lives.
        /// </summary>
        private MetricCollection()
        {
            ///step 1 Generate a telemetry logger for KeyboardFunctionDriver as addin
            if (g_suTelemetryLogger_HotkeysAppDriverAsAddin == null)
            {
                ///TelemetryLoggerSerive 初始化入口
                try
                {
                    appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    g_suTelemetryLogger_HotkeysAppDriverAsAddin = new TelemetryLogger("LenovoHotkeysAppDriver", appVersion, "YOUR_ADDIN_APP_ID");
                }
                catch (System.Exception)
                {
                }
            }
            ///step 1 Generate a telemetry logger for KeyboardFunctionDriver as app
            if (g_suTelemetryLogger_LenovoVantageService == null)
            {
                Logger.Log(Logger.Level.Debug, "hot keys InitMetricCollectionAgent");
                ///TelemetryLoggerSerive 初始化入口
                try
                {
                    appVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                    g_suTelemetryLogger_LenovoVantageService = new TelemetryLogger("LenovoHotkeysAppDriver", appVersion, "YOUR_SERVICE_APP_ID");
                }
                catch (System.Exception)
                {
                }
            }
        }


        /// <summary>
        /// Creates the singleton on the first call and returns the same object on every later call.
        /// </summary>
        public static MetricCollection GetInstance()
        {
            if (null == g_MetricCollection)
            {
                g_MetricCollection = new MetricCollection();
            }
            return g_MetricCollection;
        }

        public bool SendTelemetryDataAsVtanageIF(string strName, string strValue, string strState)
        {
            try
            {
                if (null == g_MetricCollection)
                {
                    g_MetricCollection = new MetricCollection();
                }
                // A null logger means its creation failed in the constructor, so no event is sent
                // and the caller gets false.
                if (g_suTelemetryLogger_LenovoVantageService != null)
                    g_suTelemetryLogger_LenovoVantageService.LogEvent("KbdHotkeyPress", new { click = "click", name = strName, value = strValue, state = strState }, null);
                else
                    return false;
                return true;
            }
            catch (System.Exception E)
            {
                // Any exception thrown while logging is caught here, and the caller sees false
                // instead of an exception.
                E.ToString();
                return false;
            }
        }



        public bool SendTelemetryDataAsAddinIF(string strName, string strValue, string strState)
        {
            try
            {
                if (null == g_MetricCollection)
                {
                    g_MetricCollection = new MetricCollection();
                }
                // Same flow as the service method, but it uses the logger built with the addin app
                // id.
                if (g_suTelemetryLogger_HotkeysAppDriverAsAddin != null)
                    g_suTelemetryLogger_HotkeysAppDriverAsAddin.LogEvent("KbdHotkeyPress", new { click = "click", name = strName, value = strValue, state = strState }, null);
                else
                    return false;
                return true;
            }
            catch (System.Exception E)
            {
                E.ToString();
                return false;
            }
        }

        /// <summary>
        /// Static entry point that creates the singleton first if it does not exist yet.
        /// </summary>
        public static bool SendTelemetryDataAsVantage(string strName, string strValue, string strState)
        {
            return GetInstance().SendTelemetryDataAsVtanageIF(strName, strValue, strState);
        }


        public static bool SendTelemetryDataAsAddin(string strName, string strValue, string strState)
        {
            return GetInstance().SendTelemetryDataAsAddinIF(strName, strValue, strState);
        }

        /// <summary>
        /// These fields are static and set only in the constructor, so every caller shares the two
        /// loggers.
        /// </summary>
        private static string appVersion = string.Empty;
        private static TelemetryLogger g_suTelemetryLogger_HotkeysAppDriverAsAddin = null;
        private static TelemetryLogger g_suTelemetryLogger_LenovoVantageService = null;

        #endregion MetricCollection



        #region single_interface
        private static MetricCollection g_MetricCollection = null;
        #endregion single_interface
    }
}
