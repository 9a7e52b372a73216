// Stand-in for the Unity engine: Application, the running program's data folder, network and exit.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// The application: where it saves, whether it is online, links it opens and quitting.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// The network state the game sees; the host's "net" command sets it.
        /// </summary>
        internal static NetworkReachability reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// The folder for saved files (setting PERSISTENT_DATA_PATH), created when first asked for.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(StubSettings.PersistentDataPath);
                return StubSettings.PersistentDataPath;
            }
        }

        public static NetworkReachability internetReachability
        {
            get { return reachability; }
        }

        /// <summary>
        /// There is no browser or store: prints the link.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.Out.WriteLine("OpenURL: " + url);
        }

        /// <summary>
        /// Ends the run through the host (OnApplicationQuit first).
        /// </summary>
        public static void Quit()
        {
            Host.Quit();
        }
    }
}
