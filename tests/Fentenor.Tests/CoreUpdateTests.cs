using System;
using System.IO;
using Fentenor.Plugin.CoreUpdate;
using Xunit;

namespace Fentenor.Tests
{
    // 008's updater PluginManager works on AppDomain.CurrentDomain.BaseDirectory, the test's bin folder.
    // These tests use the ForUpdate2 path (UpdatePlugins) and file names of their own, so they touch no
    // file PluginManagerTests (015) reads or writes.
    public class CoreUpdateTests
    {
        static readonly string App = AppDomain.CurrentDomain.BaseDirectory;

        // Stages an update the way 015 leaves it for the updater: Files\AutoUpdatePlugin.txt "true",
        // Files\ContainerVersion.txt with the new version, Files\CorePlugins2.json of the current version,
        // the rollback copy in Versions\<current>, and the new files plus AzurePlugins.json in Versions\ForUpdate2.
        static string Stage(string current, string next, string pluginsJson, params string[] stagedFiles)
        {
            // The updater logs to C:\Logs\PluginManager\. Under Mono with MONO_IOMAP=all, File.AppendAllText
            // maps that path to C:/Logs/PluginManager/ below the working folder while Directory.CreateDirectory
            // (in the PluginManager constructor) does not, so the folder the log writes go to is made here.
            Directory.CreateDirectory(@"C:\Logs\PluginManager\".Replace('\\', Path.DirectorySeparatorChar));
            var files = Path.Combine(App, "Files");
            var forUpdate = Path.Combine(App, "Versions", "ForUpdate2");
            foreach (var dir in new[] { files, forUpdate, Path.Combine(App, "Versions", current), Path.Combine(App, "Versions", next),
                                        Path.Combine(App, "Modules", "Falcon"), Path.Combine(App, "Modules", "LinkUnit"), Path.Combine(App, "Modules", "AuthorizeUnit") })
                Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(files, "InternetConnection.json"), "{\"Active\":true,\"LastConnected\":\"2024-05-01T12:00:00\"}");
            File.WriteAllText(Path.Combine(files, "AutoUpdatePlugin.txt"), "true");
            File.WriteAllText(Path.Combine(files, "ContainerVersion.txt"), next);
            File.WriteAllText(Path.Combine(files, "SyncDataRunning.txt"), "false");
            var manifest = "[{\"FileName\":\"CoreUpdateTest.Shell.txt\",\"Version\":\"" + current + "\",\"Type\":0}]";
            File.WriteAllText(Path.Combine(files, "CorePlugins2.json"), manifest);
            File.WriteAllText(Path.Combine(App, "Versions", current, "CorePlugins2.json"), manifest);
            File.WriteAllText(Path.Combine(forUpdate, "AzurePlugins.json"), pluginsJson);
            foreach (var name in stagedFiles)
                File.WriteAllText(Path.Combine(forUpdate, name), "new " + name);
            return forUpdate;
        }

        [Fact]
        public void StagedUpdateIsCopiedByTypeAndVersionFileWritten()
        {
            var forUpdate = Stage("1.1.0.0", "1.2.0.0",
                "[{\"FileName\":\"CoreUpdateTest.Shell.txt\",\"Version\":\"1.2.0.0\",\"Type\":0}," +
                "{\"FileName\":\"CoreUpdateTest.Link.dll\",\"Version\":\"1.2.0.0\",\"Type\":1}," +
                "{\"FileName\":\"CoreUpdateTest.Authorize.dll\",\"Version\":\"1.2.0.0\",\"Type\":2}," +
                "{\"FileName\":\"CoreUpdateTest.Falcon.dll\",\"Version\":\"1.2.0.0\",\"Type\":3}," +
                "{\"FileName\":\"CoreUpdateTestReports.config.xml\",\"Version\":\"1.2.0.0\",\"Type\":4}]",
                "CoreUpdateTest.Shell.txt", "CoreUpdateTest.Link.dll", "CoreUpdateTest.Authorize.dll",
                "CoreUpdateTest.Falcon.dll", "CoreUpdateTestReports.config.xml");
            File.AppendAllText(Path.Combine(App, "Files", "ContainerVersion.txt"), "\r\n"); // as a text editor saves it

            var pm = new PluginManager(true);
            Assert.True(pm.UpdateRequired);
            Assert.False(pm.LegacyPlugins);
            Assert.Equal("1.1.0.0", pm.CurrentVersion);
            Assert.True(pm.UpdatePlugins());

            Assert.Equal("new CoreUpdateTest.Shell.txt", File.ReadAllText(Path.Combine(App, "CoreUpdateTest.Shell.txt")));
            Assert.Equal("new CoreUpdateTest.Link.dll", File.ReadAllText(Path.Combine(App, "Modules", "LinkUnit", "CoreUpdateTest.Link.dll")));
            Assert.Equal("new CoreUpdateTest.Authorize.dll", File.ReadAllText(Path.Combine(App, "Modules", "AuthorizeUnit", "CoreUpdateTest.Authorize.dll")));
            Assert.Equal("new CoreUpdateTest.Falcon.dll", File.ReadAllText(Path.Combine(App, "Modules", "Falcon", "CoreUpdateTest.Falcon.dll")));
            Assert.Equal("new CoreUpdateTestReports.config.xml", File.ReadAllText(Path.Combine(App, "CoreUpdateTestReports", "config.xml")));
            // The version file lists the core (0) and folder (4) files, in Files and in Versions\<new>.
            var written = File.ReadAllText(Path.Combine(App, "Files", "CorePlugins2.json"));
            Assert.Contains("\"FileName\":\"CoreUpdateTest.Shell.txt\",\"Version\":\"1.2.0.0\",\"Type\":0", written);
            Assert.Contains("CoreUpdateTestReports.config.xml", written);
            Assert.DoesNotContain("CoreUpdateTest.Falcon.dll", written);
            Assert.Equal(written, File.ReadAllText(Path.Combine(App, "Versions", "1.2.0.0", "CorePlugins2.json")));
            Assert.Empty(Directory.GetFiles(forUpdate));
            Assert.Equal("false", File.ReadAllText(Path.Combine(App, "Files", "AutoUpdatePlugin.txt")));
            Assert.Equal("false", File.ReadAllText(Path.Combine(App, "Files", "PluginUpdating.txt")));
        }

        [Fact]
        public void FailedUpdateRollsBackFromCurrentVersionFolder()
        {
            // The core file is applied first; the next entry names a file outside ForUpdate2, which
            // EnsureWithinFolder refuses, so the update fails after a file was replaced.
            File.WriteAllText(Path.Combine(App, "CoreUpdateTest.Rollback.txt"), "old");
            Stage("2.1.0.0", "2.2.0.0",
                "[{\"FileName\":\"CoreUpdateTest.Rollback.txt\",\"Version\":\"2.2.0.0\",\"Type\":0}," +
                "{\"FileName\":\"../CoreUpdateTest.Outside.dll\",\"Version\":\"2.2.0.0\",\"Type\":3}]",
                "CoreUpdateTest.Rollback.txt");
            File.WriteAllText(Path.Combine(App, "Versions", "2.1.0.0", "CoreUpdateTest.Rollback.txt"), "old");

            var pm = new PluginManager(true);
            Assert.Equal("2.1.0.0", pm.CurrentVersion);
            Assert.False(pm.UpdatePlugins());

            Assert.Equal("old", File.ReadAllText(Path.Combine(App, "CoreUpdateTest.Rollback.txt")));
            Assert.Contains("\"Version\":\"2.1.0.0\"", File.ReadAllText(Path.Combine(App, "Files", "CorePlugins2.json")));
            Assert.False(File.Exists(Path.Combine(App, "Versions", "2.2.0.0", "CorePlugins2.json")));
            Assert.Equal("false", File.ReadAllText(Path.Combine(App, "Files", "PluginUpdating.txt")));
        }
    }
}
