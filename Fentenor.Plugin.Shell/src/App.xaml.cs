/*
 * Handles WPF startup once per process: it sets process-wide rendering and focus options, then
 * passes the first command-line argument, lowercased, to a Bootstrapper and runs it. A static flag
 * makes any later call return without doing anything.
 */
namespace Fentenor.Plugin
{
    using Fentenor.Plugin.Shell;

    using System;
    using System.Configuration.Install;
    using System.Linq;
    using System.Windows;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Windows.Media.Animation;

    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App
    {
        static bool _isInitialized = false;


        protected override void OnStartup(StartupEventArgs e)
        {
            if (_isInitialized) 
            {
                return;
            }

            _isInitialized = true;

            Environment.SetEnvironmentVariable( "WPF_ENABLE_FRAME_RATE_COUNTER", "1", EnvironmentVariableTarget.Process );

            // The guard above matters here, because WPF allows metadata for a given type to be
            // overridden only once; a second call would throw.
            Timeline.DesiredFrameRateProperty.OverrideMetadata( typeof( Timeline ), new FrameworkPropertyMetadata { DefaultValue = 20 } );
            RenderOptions.ProcessRenderMode = RenderMode.Default;

            HwndSource.DefaultAcquireHwndFocusInMenuMode = false;

            base.OnStartup( e );
            System.String instanceId = string.Empty;
            if (e.Args.Count() > 0)
            {
               // For the arguments "ABC x", instanceId is "abc". With no arguments it stays the
               // empty string.
               instanceId =    (e.Args[0]).ToLower();

            }

            var bootstrapper = new Bootstrapper(instanceId);
            bootstrapper.Run();
        }
    }
}
