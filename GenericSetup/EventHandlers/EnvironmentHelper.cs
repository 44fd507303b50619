using System;

namespace GenericSetup.EventHandlers
{
    public static class EnvironmentHelper
    {
        /// <summary>
        /// Replaces each %NAME% in the path with that environment variable's value.
        /// </summary>
        public static string ExpandEnvironmentVariables(string path)
        {
            return Environment.ExpandEnvironmentVariables(path);
        }
    }
}
