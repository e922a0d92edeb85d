// Stand-in for the host program: replaces its utilities (installation information, file reading,
// error reporting) and its common strings.
using System;
using System.IO;

namespace AutoMate.Utilities.v11
{
    public static class InfoManager
    {
        /// <summary>The environment variable that names the task service's preferences file.</summary>
        public const string ConfigFileVariable = "TASK_SERVICE_PREFERENCES";

        /// <summary>Whether the host runs as the business process edition; false by default.</summary>
        public static bool IsBPA { get; set; }

        /// <summary>The host's setting for the preferences file; when null, the environment variable is used.</summary>
        public static string TaskServiceConfigFile { get; set; }

        public static string GetTaskServiceConfigFilePathAndName() =>
            TaskServiceConfigFile
            ?? Environment.GetEnvironmentVariable(ConfigFileVariable)
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TaskService", "Preferences.xml");
    }

    public static class FileUtilities
    {
        public static string ReadAllText(string path) => File.ReadAllText(path);
    }

    public static class ExceptionManager
    {
        public static void HandleException(string source, Exception exception) =>
            Console.Error.WriteLine(source + ": " + exception);
    }
}

namespace AutoMate.Resources.Plugins.Common
{
    public static class R
    {
        public static string EnumLabelProxyDefault => "Use the system's default proxy";
        public static string EnumLabelProxyNone => "No proxy";
        public static string EnumLabelProxyHttp => "HTTP proxy";
    }
}
