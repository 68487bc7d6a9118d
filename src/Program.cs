/*
 * Starts the home-screen app: Main runs a NUI application whose create callback logs, starts a
 * background task that logs display scaling values, then builds the wallpaper view and lets the
 * window take any of five orientations.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Tizen.NUI;
using HomeScreenApp.Manager;
using static Tizen.NUI.GraphicsTypeManager;

namespace HomeScreenApp
{
    public class Program : NUIApplication
    {
        ViewManager viewManager;

        protected override void OnCreate()
        {
            Tizen.Log.Info(Common.Resources.LogTag, "Program OnCreate");

            base.OnCreate();
            // The task is not awaited, so its log lines can interleave with the setup that
            // follows.
            LogScalableInfoAsync();
            Initialize();
        }

        static Task LogScalableInfoAsync()
        {
            // Instance here is GraphicsTypeManager's, through the static using.
            return Task.Run(() =>
            {
                // All lines are built first, including 100dp and 100sp converted to pixels, then
                // each is logged with a prefix.
                string[] infoLines = new[]
                {
                    $"ScalingFactor = {Instance.ScalingFactor}",
                    $"Dpi = {Instance.Dpi}",
                    $"ScaledDpi = {Instance.ScaledDpi}",
                    $"BaselineDpi = {Instance.BaselineDpi}",
                    $"Density = {Instance.Density}",
                    $"ScaledDensity = {Instance.ScaledDensity}",
                    $"100dp => {Instance.ConvertScriptToPixel("100dp")}px",
                    $"100sp => {Instance.ConvertScriptToPixel("100sp")}px",
                };

                foreach (var line in infoLines)
                {
                    Tizen.Log.Info(Common.Resources.LogTag, $"Scalable Info: {line}");
                }
            });
        }

        private void Initialize()
        {
            // Constructing the manager shows the wallpaper and subscribes to its changes; the
            // field keeps the instance.
            viewManager = new ViewManager();

            List<Window.WindowOrientation> availableOrientations = new List<Window.WindowOrientation> { Window.WindowOrientation.Landscape, Window.WindowOrientation.LandscapeInverse, Window.WindowOrientation.NoOrientationPreference, Window.WindowOrientation.Portrait, Window.WindowOrientation.PortraitInverse };
            Window.Instance.SetAvailableOrientations(availableOrientations);
        }

        static void Main(string[] args)
        {
            Program program = new Program();
            program.Run(args);
        }
    }
}
