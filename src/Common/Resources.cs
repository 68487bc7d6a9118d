/*
 * Holds the log tag that the app's Tizen log calls pass.
 */
namespace HomeScreenApp.Common
{
    class Resources
    {
        public const string LogTag = "HOMESCREEN";
    }
}
