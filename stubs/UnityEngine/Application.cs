// Stand-in for the Unity engine: the running player's facts, taken from the running program.
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Facts about the running application.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// Version of the running program (its entry assembly), as the player's version from Player Settings.
        /// </summary>
        public static string version
        {
            get { return Assembly.GetEntryAssembly().GetName().Version.ToString(); }
        }

        /// <summary>
        /// Version of the engine: this stand-in assembly's own version.
        /// </summary>
        public static string unityVersion
        {
            get { return typeof(Application).Assembly.GetName().Version.ToString(); }
        }
    }
}
