/*
 * Tests start the class under test with a wallpaper path written to a temporary setting file, the
 * display set to 320 dpi and console output captured in a StringWriter, then check the log lines
 * written by the program and the NUI stub. StartedProgram calls the protected OnCreate directly,
 * so the test never enters Run and its endless sleep. Work logged on other threads is awaited
 * through WaitFor, which polls the log.
 */
using System;
using System.IO;
using System.Threading;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Xunit;

namespace HomeScreenApp.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// This stock path is expected to be replaced by the app's own res/images/default_bg.png.
        /// </summary>
        const string StockWallpaper = "/opt/usr/share/settings/Wallpapers/home_001.png";

        // The stand-in watches the first setting file it is asked about.
        static readonly string WallpaperFile = Path.Combine(Path.GetTempPath(), "homescreen-wallpaper.txt");

        readonly StringWriter log = new StringWriter();

        class StartedProgram : Program
        {
            public StartedProgram()
            {
                OnCreate();
            }
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so every test sets the process-wide variables
        /// and redirects Console.Out again before starting.
        /// </summary>
        public ProgramTests()
        {
            Environment.SetEnvironmentVariable("TIZEN_WALLPAPER_FILE", WallpaperFile);
            // At 320 dpi against the baseline of 160, the stub's density is 2, so 100dp becomes
            // 200px.
            Environment.SetEnvironmentVariable("TIZEN_DPI", "320");
            Console.SetOut(log);
        }

        static void Start(string wallpaper)
        {
            // The setting must exist before OnCreate, since the program reads it during start-up.
            File.WriteAllText(WallpaperFile, wallpaper);
            new StartedProgram();
        }

        // Console.Out locks itself while worker threads write to it.
        string Log()
        {
            lock (Console.Out)
            {
                return log.ToString();
            }
        }

        // Scaling values and setting changes are logged on worker threads.
        void WaitFor(string line)
        {
            // Polls up to 100 times at 50 ms each, about five seconds; if the line never appears,
            // the assert then fails.
            for (int i = 0; i < 100 && !Log().Contains(line); i++)
            {
                Thread.Sleep(50);
            }
            Assert.Contains(line, Log());
        }

        [Fact]
        public void StartAddsTheFullScreenWallpaperViewAndAllowsEveryOrientation()
        {
            Start(StockWallpaper);

            Assert.Contains("I/HOMESCREEN: Program OnCreate", Log());
            // The stub replaces Window.Instance in every OnCreate, so only this start's views are
            // counted.
            ImageView view = Assert.Single(Window.Instance.Views);
            Assert.Equal(ResizePolicyType.FillToParent, view.WidthResizePolicy);
            Assert.Equal(ResizePolicyType.FillToParent, view.HeightResizePolicy);
            Assert.Contains("I/NUI: Window orientations: Landscape, LandscapeInverse, NoOrientationPreference, Portrait, PortraitInverse", Log());
        }

        [Fact]
        public void ScalingInfoIsComputedFromTheDisplay()
        {
            Start(StockWallpaper);

            WaitFor("I/HOMESCREEN: Scalable Info: 100dp => 200px");
        }

        [Theory]
        [InlineData(StockWallpaper, "I/HOMESCREEN: *Resource*/images/default_bg.png", "I/NUI: ImageView shows {0}res/images/default_bg.png")]
        [InlineData("/home/owner/Pictures/beach.png", "I/HOMESCREEN: /opt/usr/home/owner/media/Images/beach.png", "E/NUI: ImageView cannot load /opt/usr/home/owner/media/Images/beach.png")]
        public void WallpaperAtStartIsMappedAndShown(string wallpaper, string url, string shown)
        {
            Start(wallpaper);

            Assert.Contains(url, Log());
            // Fills {0} with the base directory, matching the stub's expansion of *Resource* to
            // that directory plus "res".
            Assert.Contains(string.Format(shown, AppContext.BaseDirectory), Log());
        }

        [Fact]
        public void ChangedWallpaperIsReloaded()
        {
            Start(StockWallpaper);
            File.WriteAllText(WallpaperFile, "/home/owner/Pictures/forest.png");

            WaitFor("E/NUI: ImageView cannot load /opt/usr/home/owner/media/Images/forest.png");
        }

        [Fact]
        public void UnreadableSettingIsLoggedAndTheNextChangeFollowed()
        {
            Start(StockWallpaper);
            // Deleting the file raises the stub's change event; reading the missing setting then
            // throws, which the program is expected to log.
            File.Delete(WallpaperFile);

            WaitFor("E/HOMESCREEN: ");
            File.WriteAllText(WallpaperFile, "/home/owner/Pictures/lake.png");
            WaitFor("I/HOMESCREEN: /opt/usr/home/owner/media/Images/lake.png");
        }
    }
}
