/*
 * Integration tests for PluginManager, run against the real application base directory and
 * in-process HTTP listeners. Each test writes the JSON manifests and flag files that PluginManager
 * reads from the Files folder, serves module or blob downloads from a local listener, and then
 * checks the files and manifests left on disk. The Files and Versions folders under the base
 * directory are shared between tests. So each test overwrites every manifest it depends on and
 * removes the staged ones it creates.
 */
using System;
using System.Collections.Generic;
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
            // A GUID-named folder, set as the "temp" environment variable, gives the download its
            // own scratch area.
            var temp = Path.Combine(Path.GetTempPath(), "fentenor-plugins-" + Guid.NewGuid());
            Directory.CreateDirectory(temp);
            Environment.SetEnvironmentVariable("temp", temp);
            Directory.CreateDirectory(Path.Combine(app, "Files"));
            var falcon = Path.Combine(app, "Modules", "Falcon");
            Directory.CreateDirectory(falcon);
            // A single module entry of Type 3; the test expects that file to land in
            // Modules/Falcon.
            File.WriteAllText(Path.Combine(app, "Files", "ModulePlugins.json"),
                "[{\"FileName\":\"Fentenor.Plugin.Falcon.Main.dll\",\"Version\":\"1.0.0.0\",\"Type\":3}]");

            var listener = new HttpListener();
            // The listener answers at the plugin URL that PluginManager(true) is expected to
            // request.
            listener.Prefixes.Add("http://localhost/FentenorPlugins/");
            listener.Start();
            // Serves exactly one request; the body names the third URL segment, which is the
            // requested file name, because Segments[0] is "/" and Segments[1] is
            // "FentenorPlugins/".
            var served = Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.ASCII.GetBytes("module bytes for " + context.Request.Url.Segments[2]);
                // Last-Modified is sent in RFC 1123 form ("R"); the test expects the downloaded
                // file's write time to carry this header's year.
                context.Response.AddHeader("Last-Modified", new DateTime(2024, 5, 1, 12, 0, 0).ToString("R"));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            try
            {
                new Fentenor.Plugin.Manager.PluginManager(true).DownloadPlugin();
                // The wait is capped at 5 s, so a download that never asks for the file still
                // reaches the asserts.
                served.Wait(5000);
            }
            finally
            {
                // Stopped in finally, so the prefix is released even when DownloadPlugin throws.
                listener.Stop();
            }

            var file = Path.Combine(falcon, "Fentenor.Plugin.Falcon.Main.dll");
            // The content proves the module was fetched by its own name into its own folder.
            Assert.Equal("module bytes for Fentenor.Plugin.Falcon.Main.dll", File.ReadAllText(file));
            Assert.Equal(2024, File.GetLastWriteTime(file).Year);
        }

        [Fact]
        public void FailedUpdateClearsThePluginUpdatingFlag()
        {
            // The staged manifest names a file outside Versions\ForUpdate, which the update refuses.
            var app = AppDomain.CurrentDomain.BaseDirectory;
            var files = Path.Combine(app, "Files");
            var forUpdate = Path.Combine(app, "Versions", "ForUpdate");
            // Backslashes are turned into the platform separator, so the same logs path is created
            // on Windows and on other systems.
            Directory.CreateDirectory(@"C:\Logs\PluginManager\".Replace('\\', Path.DirectorySeparatorChar)); // see CoreUpdateTests.Stage
            Directory.CreateDirectory(files);
            Directory.CreateDirectory(forUpdate);
            // Flag files that the update reads are set explicitly, because earlier tests may have
            // left other values in the shared Files folder.
            File.WriteAllText(Path.Combine(files, "SyncDataRunning.txt"), "false");
            File.WriteAllText(Path.Combine(files, "ModulePlugins.json"), "[]");
            File.WriteAllText(Path.Combine(files, "CorePlugins.json"), "[{\"FileName\":\"PluginManagerTest.Core.txt\",\"Version\":\"4.1.0.0\",\"Type\":0}]");
            // The staged entry's "../" climbs out of Versions/ForUpdate, and the test expects the
            // update to stop on it.
            File.WriteAllText(Path.Combine(forUpdate, "AzurePlugins.json"), "[{\"FileName\":\"../PluginManagerTest.Outside.dll\",\"Version\":\"4.2.0.0\",\"Type\":3}]");
            try
            {
                Assert.False(new Fentenor.Plugin.Manager.PluginManager(true).UpdatePlugins1());
                // Even when the update fails, PluginUpdating.txt must be written back to "false".
                Assert.Equal("false", File.ReadAllText(Path.Combine(files, "PluginUpdating.txt")));
            }
            finally
            {
                // Deleting the staged manifest keeps the rejected entry from reaching later tests.
                File.Delete(Path.Combine(forUpdate, "AzurePlugins.json"));
            }
        }

        [Fact]
        public void PartialUpdateOfTheInstalledVersionIsStagedAndInstalled()
        {
            // Version 6.0.0.0 is installed and published; the published partial list updates one file.
            var app = AppDomain.CurrentDomain.BaseDirectory;
            var files = Path.Combine(app, "Files");
            var versions = Path.Combine(app, "Versions");
            Directory.CreateDirectory(@"C:\Logs\PluginManager\".Replace('\\', Path.DirectorySeparatorChar)); // see CoreUpdateTests.Stage
            Directory.CreateDirectory(files);
            // ForUpdate and version folders left by earlier runs are removed, so staging starts
            // empty.
            foreach (var dir in new[] { Path.Combine(versions, "ForUpdate"), Path.Combine(versions, "6.0.0.0"), Path.Combine(versions, "6.0.0.1") })
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            File.WriteAllText(Path.Combine(files, "InternetConnection.json"), "{\"Active\":true}");
            File.WriteAllText(Path.Combine(files, "ModulePlugins.json"), "[]");
            var plugins = "[{\"FileName\":\"PluginManagerTest.Core.txt\",\"Version\":\"6.0.0.0\",\"Type\":0},{\"FileName\":\"PluginManagerTest.Partial.txt\",\"Version\":\"6.0.0.0\",\"Type\":0}]";
            File.WriteAllText(Path.Combine(files, "CorePlugins.json"), plugins);
            // The installed copy reads "old"; after the update it must read "new".
            File.WriteAllText(Path.Combine(app, "PluginManagerTest.Partial.txt"), "old");

            // A blob container stand-in: HEAD and GET of each named blob, 404 for any other.
            var blobs = new Dictionary<string, string>
            {
                { "AzurePlugins.json", plugins },
                { "AzurePartialPlugins.json", "[{\"FileName\":\"PluginManagerTest.Partial.txt\",\"Version\":\"6.0.0.1\",\"Type\":0}]" },
                { "PluginManagerTest.Partial.txt", "new" },
            };
            // Binding to port 0 lets the OS pick a free port; the listener is stopped at once so
            // HttpListener can take that port.
            var port = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var endpoint = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/account/";
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(endpoint);
            listener.Start();
            Task.Run(() =>
            {
                // Runs until Stop; each request is matched against the blob names by its last path
                // segment, unescaped.
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    var name = Uri.UnescapeDataString(context.Request.Url.Segments[context.Request.Url.Segments.Length - 1]);
                    if (blobs.ContainsKey(name))
                    {
                        var body = Encoding.ASCII.GetBytes(blobs[name]);
                        context.Response.AddHeader("x-ms-blob-type", "BlockBlob");
                        context.Response.ContentLength64 = body.Length;
                        // A HEAD request gets only the headers and length; a GET also gets the
                        // body.
                        if (context.Request.HttpMethod == "GET")
                            context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        // Any other name gets a 404, as a missing blob would.
                        context.Response.StatusCode = 404;
                    }
                    context.Response.Close();
                }
            });
            try
            {
                // The connection string sends the blob client to the local endpoint over http,
                // with a made-up account key.
                var connection = "DefaultEndpointsProtocol=http;AccountName=account;AccountKey=" + Convert.ToBase64String(Encoding.ASCII.GetBytes("stand-in")) + ";BlobEndpoint=" + endpoint;
                // Downloading into staging must succeed before the install step below.
                Assert.True(new Fentenor.Plugin.Manager.PluginManager(connection, "plugins", false).ProcessDownloadPlugin1());
            }
            finally
            {
                listener.Stop();
            }

            // A second manager installs what was staged: the partial file is replaced, and
            // CorePlugins.json records the new version for that file.
            Assert.True(new Fentenor.Plugin.Manager.PluginManager(false).UpdatePlugins1());
            Assert.Equal("new", File.ReadAllText(Path.Combine(app, "PluginManagerTest.Partial.txt")));
            Assert.Contains("\"FileName\":\"PluginManagerTest.Partial.txt\",\"Version\":\"6.0.0.1\"", File.ReadAllText(Path.Combine(files, "CorePlugins.json")));
        }
    }
}
