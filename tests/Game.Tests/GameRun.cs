using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// One run of the game as `dotnet run --project src` starts it, from a fresh persistent-data
    /// folder and a copy of the stand-ins' data, with everything it prints captured.
    /// </summary>
    public sealed class GameRun : IDisposable
    {
        public readonly string dataPath;
        public readonly string savePath;
        private readonly string root;
        private readonly StringWriter output = new StringWriter();
        private readonly TextWriter console = Console.Out;

        /// <summary>
        /// editData may change the copied stand-in data before the game starts.
        /// </summary>
        public GameRun(Action<string> editData = null)
        {
            root = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
            dataPath = Path.Combine(root, "data");
            savePath = Path.Combine(root, "save");
            copy(Path.Combine(repository(), "stubs", "data"), dataPath);
            if (editData != null) editData(dataPath);
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", savePath);
            Environment.SetEnvironmentVariable("STUB_DATA", dataPath);
            Console.SetOut(output);
            start();
        }

        /// <summary>
        /// Starts the program again on the same folders (what a second launch finds).
        /// </summary>
        public void start()
        {
            // Each launch is a new process: the store's static price list starts empty.
            InitializationScript.dynamicPriceList.Clear();
            Host.Reset();
            Program.boot();
        }

        /// <summary>
        /// Runs typed commands and returns what they printed.
        /// </summary>
        public string run(params string[] commands)
        {
            string printed = "";
            foreach (string command in commands) printed += Host.Execute(command);
            return printed;
        }

        public string log { get { return output.ToString(); } }

        /// <summary>
        /// From the start to the menu, past the loading screen.
        /// </summary>
        public void toMenu()
        {
            run("wait 5");
            Assert.Equal("menu", Host.SceneName);
        }

        /// <summary>
        /// From the start through Play to the garage's location panel.
        /// </summary>
        public void toGarage()
        {
            toMenu();
            run("click Play", "wait 5");
            Assert.Equal("garage", Host.SceneName);
        }

        /// <summary>
        /// Into the garage panel through a city and a mode.
        /// </summary>
        public void toGaragePanel(string mode = "OneWay")
        {
            toGarage();
            run("click Delhi", "click " + mode, "frames 10");
        }

        /// <summary>
        /// From the start into a running race with the default car.
        /// </summary>
        public void toRace(string mode = "OneWay")
        {
            toGaragePanel(mode);
            run("click StartRace", "wait 5");
            Assert.Equal("race", Host.SceneName);
        }

        public void Dispose()
        {
            Host.Reset();
            Console.SetOut(console);
            Directory.Delete(root, true);
        }

        private static string repository()
        {
            string dir = AppContext.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "data"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        private static void copy(string from, string to)
        {
            foreach (string dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(file, file.Replace(from, to));
        }
    }
}
