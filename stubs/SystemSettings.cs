// Stand-in for the Tizen platform: the home-screen wallpaper setting, kept in a text file.
using System;
using System.IO;

namespace Tizen.System
{
    public class WallpaperHomeScreenChangedEventArgs : EventArgs
    {
    }

    public static class SystemSettings
    {
        static EventHandler<WallpaperHomeScreenChangedEventArgs> changed;
        static FileSystemWatcher watcher;

        static string SettingFile => Path.GetFullPath(Environment.GetEnvironmentVariable("TIZEN_WALLPAPER_FILE") ?? "wallpaper.txt");

        // Read afresh each time; a missing file throws as the platform does for an unreadable setting.
        public static string WallpaperHomeScreen => File.ReadAllText(SettingFile).Trim();

        public static event EventHandler<WallpaperHomeScreenChangedEventArgs> WallpaperHomeScreenChanged
        {
            add
            {
                changed += value;
                if (watcher == null)
                {
                    watcher = new FileSystemWatcher(Path.GetDirectoryName(SettingFile), Path.GetFileName(SettingFile));
                    FileSystemEventHandler raise = (sender, e) => changed?.Invoke(null, new WallpaperHomeScreenChangedEventArgs());
                    watcher.Changed += raise;
                    watcher.Created += raise;
                    watcher.Deleted += raise;
                    watcher.EnableRaisingEvents = true;
                }
            }
            remove
            {
                changed -= value;
            }
        }
    }
}
