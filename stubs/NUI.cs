// Stand-in for the Tizen platform: the app framework, window, display and image view of NUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Tizen.NUI.BaseComponents;

namespace Tizen.NUI
{
    public enum ResizePolicyType
    {
        Fixed,
        FillToParent
    }

    public enum FittingModeType
    {
        ScaleToFill
    }

    public class RelativeLayout
    {
    }

    public class NUIApplication
    {
        protected virtual void OnCreate()
        {
            Window.Instance = new Window();
        }

        public void Run(string[] args)
        {
            OnCreate();
            // Stands in for the device's main loop, which runs until the process is ended.
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class Window
    {
        public enum WindowOrientation
        {
            Portrait,
            Landscape,
            PortraitInverse,
            LandscapeInverse,
            NoOrientationPreference
        }

        public static Window Instance { get; internal set; }

        public List<ImageView> Views { get; } = new List<ImageView>();

        public void Add(ImageView view)
        {
            Views.Add(view);
        }

        /// <summary>
        /// Only logs the list, whereas the platform window limits its rotation to these
        /// orientations.
        /// </summary>
        public void SetAvailableOrientations(List<WindowOrientation> orientations)
        {
            Log.Info("NUI", $"Window orientations: {string.Join(", ", orientations)}");
        }
    }

    public class GraphicsTypeManager
    {
        public static GraphicsTypeManager Instance { get; } = new GraphicsTypeManager();

        public int Dpi => int.TryParse(Environment.GetEnvironmentVariable("TIZEN_DPI"), out int dpi) ? dpi : 160;
        public int BaselineDpi => 160;
        public int ScaledDpi => Dpi;
        public float ScalingFactor => (float)Dpi / BaselineDpi;
        public float Density => ScalingFactor;
        public float ScaledDensity => (float)ScaledDpi / BaselineDpi;

        // A script value is a number and its two-letter unit, such as "100dp"; px stays as it is.
        public int ConvertScriptToPixel(string scriptValue)
        {
            float value = float.Parse(scriptValue.Substring(0, scriptValue.Length - 2), CultureInfo.InvariantCulture);
            string unit = scriptValue.Substring(scriptValue.Length - 2);
            float scale = unit == "dp" ? Density : unit == "sp" ? ScaledDensity : 1;
            return (int)Math.Round(value * scale);
        }
    }
}

namespace Tizen.NUI.BaseComponents
{
    public class ImageView
    {
        public ResizePolicyType WidthResizePolicy { get; set; }
        public ResizePolicyType HeightResizePolicy { get; set; }
        public RelativeLayout Layout { get; set; }
        public FittingModeType FittingMode { get; set; }
        public string ResourceUrl { get; set; }

        /// <summary>
        /// Unlike the NUI image view, which loads and draws the image, this stub only checks that
        /// the file exists and logs the result.
        /// </summary>
        public void Reload()
        {
            string path = ResourceUrl.StartsWith("*Resource*") ? AppContext.BaseDirectory + "res" + ResourceUrl.Substring(10) : ResourceUrl;
            if (File.Exists(path))
            {
                Log.Info("NUI", $"ImageView shows {path}");
            }
            else
            {
                Log.Error("NUI", $"ImageView cannot load {path}");
            }
        }
    }
}
