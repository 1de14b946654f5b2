namespace TelviLix
{
    /// <summary>
    /// Device enumeration flags; WndProc sets 1 when a device is present and 2 when none is.
    /// </summary>
    public static class DbaseHelper
    {
        public const int DEV_ENUM_FLAG_DEVPLUGIN = 1;
        public const int DEV_ENUM_FLAG_DEVPLUGOUT = 2;
    }
}
