// Stand-in for the Unity engine: SystemInfo, facts about the machine.
using System;

namespace UnityEngine
{
    /// <summary>
    /// What .NET can tell about this machine; no graphics device, since there is no renderer.
    /// </summary>
    public static class SystemInfo
    {
        public static int processorCount { get { return Environment.ProcessorCount; } }

        /// <summary>
        /// Memory available to the program, in megabytes.
        /// </summary>
        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }

        #region Graphics (none)
        public static int graphicsMemorySize { get { return 0; } }
        public static bool supportsShadows { get { return false; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "none"; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsComputeShaders { get { return false; } }
        public static bool supportsInstancing { get { return false; } }
        #endregion
    }
}
