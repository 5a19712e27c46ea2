/*
 * Stand-in for the Firebase Analytics SDK (Firebase.Analytics): LogEvent prints the event and its
 * parameters on an [analytics] line.
 */
using System;
using System.Globalization;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        readonly string text;
        public Parameter(string parameterName, string parameterValue) { text = parameterName + "=" + parameterValue; }
        public Parameter(string parameterName, long parameterValue) { text = parameterName + "=" + parameterValue; }
        /// <summary>
        /// Only the printed text is kept, with doubles cut to seven significant digits; the
        /// Firebase SDK sends the value itself with the event.
        /// </summary>
        public Parameter(string parameterName, double parameterValue) { text = parameterName + "=" + parameterValue.ToString("G7", CultureInfo.InvariantCulture); }
        public override string ToString() => text;
    }

    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";
        public const string EventLevelUp = "level_up";
        public const string EventSelectContent = "select_content";
        public const string ParameterContentType = "content_type";
        public const string ParameterItemId = "item_id";
        public const string ParameterItemName = "item_name";
        public const string ParameterLevel = "level";

        public static void LogEvent(string name, params Parameter[] parameters) =>
            Console.WriteLine(string.Join(" ", new[] { "[analytics]", name }.Concat(parameters.Select(p => p.ToString()))));

        public static void LogEvent(string name, string parameterName, double parameterValue) =>
            LogEvent(name, new Parameter(parameterName, parameterValue));
    }
}
