// Stand-in for the Unity engine's runtime services: Time, Application (level loads are recorded
// and clear the scene), Screen, Debug and SystemInfo (read from this machine).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>
        /// This is the raw deltaTime with no smoothing, unlike Unity, which averages it over recent
        /// frames.
        /// </summary>
        public static float smoothDeltaTime { get { return deltaTime; } }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale = 1f;

        internal static void Reset()
        {
            deltaTime = unscaledDeltaTime = time = realtimeSinceStartup = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class Application
    {
        static string pendingName;
        static int pendingIndex = -1;
        static AsyncOperation pendingOp;

        public static RuntimePlatform platform
        {
            get { return RuntimeInformation.IsOSPlatform(OSPlatform.Windows) ? RuntimePlatform.WindowsPlayer : RuntimeInformation.IsOSPlatform(OSPlatform.OSX) ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }

        /// <summary>The level loaded last (by name, or null when loaded by index).</summary>
        public static string loadedLevelName { get; private set; }
        /// <summary>
        /// After a load by name this holds -1 here, because LoadLevel(string) sets the pending
        /// index to -1, unlike Unity, which gives the level's build index.
        /// </summary>
        public static int loadedLevel { get; private set; }
        public static bool isLoadingLevel { get { return pendingName != null || pendingIndex >= 0; } }

        /// <summary>Loads a level at the end of this frame: the scene's objects not kept by
        /// DontDestroyOnLoad are destroyed. No scene files exist, so the new level starts empty.</summary>
        public static void LoadLevel(string name) { pendingName = name; pendingIndex = -1; }

        public static void LoadLevel(int index) { pendingIndex = index; pendingName = null; }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            LoadLevel(name);
            return pendingOp = new AsyncOperation();
        }

        internal static void FinishLoad()
        {
            if (!isLoadingLevel) return;
            loadedLevelName = pendingName;
            loadedLevel = pendingIndex;
            pendingName = null;
            pendingIndex = -1;
            AsyncOperation op = pendingOp;
            pendingOp = null;
            if (op != null)
            {
                op.isDone = true;
                Engine.ResumeWaitingOn(op);
            }
            Engine.ClearScene();
        }

        internal static void Reset()
        {
            pendingName = loadedLevelName = null;
            pendingIndex = loadedLevel = -1;
            pendingOp = null;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class Debug
    {
        /// <summary>Every line logged in this run, newest last.</summary>
        public static readonly List<string> Lines = new List<string>();

        public static void Log(object message) { Write("Log", message); }
        public static void LogWarning(object message) { Write("Warning", message); }
        public static void LogError(object message) { Write("Error", message); }

        static void Write(string kind, object message)
        {
            string line = kind + ": " + message;
            Lines.Add(line);
            Console.Error.WriteLine(line);
        }
    }

    /// <summary>The device facts, read from the machine this runs on.</summary>
    public static class SystemInfo
    {
        public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + Environment.MachineName; } }
        public static string deviceName { get { return Environment.MachineName; } }
        /// <summary>
        /// Built from the machine and user names, unlike Unity, which gives a hashed device
        /// identifier.
        /// </summary>
        public static string deviceUniqueIdentifier { get { return Environment.MachineName + "-" + Environment.UserName; } }
        /// <summary>
        /// A fixed string here, unlike Unity, where deviceType is a DeviceType enum value.
        /// </summary>
        public static string deviceType { get { return "Desktop"; } }
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
        public static string processorType { get { return RuntimeInformation.ProcessArchitecture.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        /// <summary>
        /// The graphics and sensor values from here on are fixed zeros, "None" or false, whatever
        /// hardware is present.
        /// </summary>
        public static int graphicsMemorySize { get { return 0; } }
        public static string graphicsDeviceName { get { return "None"; } }
        public static string graphicsDeviceVendor { get { return "None"; } }
        public static int graphicsDeviceID { get { return 0; } }
        public static int graphicsDeviceVendorID { get { return 0; } }
        public static string graphicsDeviceVersion { get { return "None"; } }
        public static int graphicsShaderLevel { get { return 0; } }
        public static int graphicsPixelFillrate { get { return 0; } }
        public static bool supportsShadows { get { return false; } }
        public static bool supportsRenderTextures { get { return false; } }
        public static bool supportsImageEffects { get { return false; } }
        public static int supportedRenderTargetCount { get { return 0; } }
        public static bool supportsAccelerometer { get { return false; } }
        public static bool supportsGyroscope { get { return false; } }
        public static bool supportsLocationService { get { return false; } }
        public static bool supportsVibration { get { return false; } }
    }
}
