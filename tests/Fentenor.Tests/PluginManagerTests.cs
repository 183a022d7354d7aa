using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace Fentenor.Tests
{
    public class PluginManagerTests
    {
        [Fact]
        public void LocalPluginSourceDownloadsEachModuleIntoItsFolder()
        {
            var app = AppDomain.CurrentDomain.BaseDirectory;
            var temp = Path.Combine(Path.GetTempPath(), "fentenor-plugins-" + Guid.NewGuid());
            Directory.CreateDirectory(temp);
            // This changes the temp variable for the whole process, not only for this test.
            Environment.SetEnvironmentVariable("temp", temp);
            Directory.CreateDirectory(Path.Combine(app, "Files"));
            var falcon = Path.Combine(app, "Modules", "Falcon");
            Directory.CreateDirectory(falcon);
            // The manifest lists one module; the test expects its file in Modules/Falcon.
            File.WriteAllText(Path.Combine(app, "Files", "ModulePlugins.json"),
                "[{\"FileName\":\"Fentenor.Plugin.Falcon.Main.dll\",\"Version\":\"1.0.0.0\",\"Type\":3}]");

            var listener = new HttpListener();
            // The listener answers at the address PluginManager(true) downloads from.
            listener.Prefixes.Add("http://localhost/FentenorPlugins/");
            listener.Start();
            // It serves exactly one request. Segments[2] is the file name, after "/" and
            // "FentenorPlugins/".
            var served = Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.ASCII.GetBytes("module bytes for " + context.Request.Url.Segments[2]);
                // Last-Modified is sent in RFC 1123 form ("R"); the download must set the file
                // time from it.
                context.Response.AddHeader("Last-Modified", new DateTime(2024, 5, 1, 12, 0, 0).ToString("R"));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            try
            {
                new Fentenor.Plugin.Manager.PluginManager(true).DownloadPlugin();
                // The wait result is not checked; the file contents below show whether the request
                // was served.
                served.Wait(5000);
            }
            finally
            {
                // Stopping in finally frees the prefix even when the download throws.
                listener.Stop();
            }

            var file = Path.Combine(falcon, "Fentenor.Plugin.Falcon.Main.dll");
            Assert.Equal("module bytes for Fentenor.Plugin.Falcon.Main.dll", File.ReadAllText(file));
            // A 2024 year shows the time came from the header, not from the moment of writing.
            Assert.Equal(2024, File.GetLastWriteTime(file).Year);
        }

        [Fact]
        public void FailedUpdateClearsThePluginUpdatingFlag()
        {
            // The staged manifest names a file outside Versions\ForUpdate, which the update refuses.
            var app = AppDomain.CurrentDomain.BaseDirectory;
            var files = Path.Combine(app, "Files");
            var forUpdate = Path.Combine(app, "Versions", "ForUpdate");
            Directory.CreateDirectory(@"C:\Logs\PluginManager\".Replace('\\', Path.DirectorySeparatorChar)); // see CoreUpdateTests.Stage
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(forUpdate);
            File.WriteAllText(Path.Combine(files, "SyncDataRunning.txt"), "false");
            File.WriteAllText(Path.Combine(files, "ModulePlugins.json"), "[]");
            File.WriteAllText(Path.Combine(files, "CorePlugins.json"), "[{\"FileName\":\"PluginManagerTest.Core.txt\",\"Version\":\"4.1.0.0\",\"Type\":0}]");
            // "../" points the file name outside Versions/ForUpdate.
            File.WriteAllText(Path.Combine(forUpdate, "AzurePlugins.json"), "[{\"FileName\":\"../PluginManagerTest.Outside.dll\",\"Version\":\"4.2.0.0\",\"Type\":3}]");
            try
            {
                Assert.False(new Fentenor.Plugin.Manager.PluginManager(true).UpdatePlugins1());
                // Even after the failed update, the flag file must read false.
                Assert.Equal("false", File.ReadAllText(Path.Combine(files, "PluginUpdating.txt")));
            }
            finally
            {
                // The staged manifest is removed so a later test does not pick it up.
                File.Delete(Path.Combine(forUpdate, "AzurePlugins.json"));
            }
        }
    }
}
