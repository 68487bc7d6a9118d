/*
 * Shows the home-screen wallpaper as an image filling the window and keeps it current. The
 * constructor builds the view, adds it to the window, loads the wallpaper once, then subscribes to
 * the system wallpaper-change event so each change reruns the same loader. The loader turns the
 * system setting into an image path, points the view at it and reloads it, logging exceptions
 * instead of throwing them.
 */
using System;
using System.IO;
using Tizen.NUI;
using Tizen.NUI.BaseComponents;
using Tizen.System;

namespace HomeScreenApp.Manager
{
    class ViewManager
    {
        ImageView HomeScreenView;

        /// <summary>
        /// Last resolved image path, set only by the loader.
        /// </summary>
        string HomeScreenWallpaper { get; set; }

        public ViewManager()
        {
            HomeScreenView = new ImageView
            {
                WidthResizePolicy = ResizePolicyType.FillToParent,
                HeightResizePolicy = ResizePolicyType.FillToParent,
                Layout = new RelativeLayout(),
                FittingMode = FittingModeType.ScaleToFill
            };

            Tizen.NUI.Window.Instance.Add(HomeScreenView);

            // Loading before subscribing shows a picture even if no change event ever arrives.
            SetHomeScreenWallpaper();

            // Add event handler to check when the wallpaper has changed
            SystemSettings.WallpaperHomeScreenChanged += OnHomeScreenWallpaperChanged;
        }

        private void OnHomeScreenWallpaperChanged(object sender, WallpaperHomeScreenChangedEventArgs e)
        {
            SetHomeScreenWallpaper();
        }

        private void SetHomeScreenWallpaper()
        {
            try
            {
                // Only the file name of the setting is kept; the folder is chosen below.
                string fileName = Path.GetFileName(SystemSettings.WallpaperHomeScreen);

                // home_001.png maps to the app's bundled default_bg.png; any other name is looked
                // up in the media Images folder.
                if (fileName == "home_001.png")
                {
                    HomeScreenWallpaper = "*Resource*/images/default_bg.png";
                }
                else
                {
                    HomeScreenWallpaper = $"/opt/usr/home/owner/media/Images/{fileName}";
                }

                Tizen.Log.Info(Common.Resources.LogTag, HomeScreenWallpaper);
                HomeScreenView.ResourceUrl = HomeScreenWallpaper;
                HomeScreenView.Reload();
            }
            catch (ArgumentException e)
            {
                Tizen.Log.Error(Common.Resources.LogTag, $"ArgumentException: {e.Message}");
            }
            catch (NotSupportedException e)
            {
                Tizen.Log.Error(Common.Resources.LogTag, $"NotSupportedException: {e.Message}");
            }
            catch (InvalidOperationException e)
            {
                Tizen.Log.Error(Common.Resources.LogTag, $"InvalidOperationException: {e.Message}");
            }
            catch (UnauthorizedAccessException e)
            {
                Tizen.Log.Error(Common.Resources.LogTag, $"UnauthorizedAccessException Exception: {e.Message}");
            }
            catch
            {
                // Other exceptions are swallowed too, logging only a fixed message.
                Tizen.Log.Error(Common.Resources.LogTag, "Catch Unknown Exception: ");
            }
        }
    }
}
