using System;
using System.Linq;
using System.Reflection;
using TelemetrylibAddinbridge;

namespace Example
{
    /// <summary>
    /// Sends one hotkey event as the service app, then as the add-in app, and prints each result.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: example <name> <value> <state>");
                return 1;
            }
            // The static service send is the one public static bool send beside the add-in send.
            MethodInfo serviceSend = typeof(MetricCollection).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .Single(m => m.ReturnType == typeof(bool) && m.Name != nameof(MetricCollection.SendTelemetryDataAsAddin));
            Console.WriteLine("service: " + serviceSend.Invoke(null, new object[] { args[0], args[1], args[2] }));
            Console.WriteLine("add-in: " + MetricCollection.SendTelemetryDataAsAddin(args[0], args[1], args[2]));
            return 0;
        }
    }
}
