namespace Fentenor.Plugin.Infrastructure.Constants
{
    /// <summary>
    /// Names of the shell's Prism regions.
    /// </summary>
    public static class RegionNames
    {
        /// <summary>
        /// The title-bar area on the left of the main window.
        /// </summary>
        public const string LeftWindowDataRegion = "LeftWindowDataRegion";

        /// <summary>
        /// The main window's flyouts control; FlyoutService looks flyouts up among its views.
        /// </summary>
        public const string FlyoutRegion = "FlyoutRegion";

        /// <summary>
        /// The main window's content; the Falcon main module shows MainDisplay there.
        /// </summary>
        public const string MainRegion = "MainRegion";

        /// <summary>
        /// The region inside MainDisplay that holds the flight display.
        /// </summary>
        public const string FlightDisplayRegion = "FlightDisplayRegion";
    }
}
