/*
 * Finds Prism module types in the DLLs of one folder, both when the catalog loads and again
 * whenever a new DLL is created there. Each scan runs an InnerModuleInfoLoader inside a temporary
 * AppDomain, and only the resulting ModuleInfo array comes back. The infos are added to the
 * catalog's Items and then loaded through the IModuleManager taken from ServiceLocator. The
 * catalog should be built on the UI thread so that the captured SynchronizationContext can marshal
 * list changes and loading. Errors go to one log file and are never rethrown.
 */
using CommonServiceLocator;

using Prism.Modularity;

using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Threading.Tasks;
using System.Threading;

namespace Fentenor.Plugin.Shell
{
    public class DynamicDirectoryModuleCatalog : ModuleCatalog
    {
        public string ModulePath { get; }
        /// <summary>
        /// When this is null, LoadModules returns without loading anything. A batch of ten or fewer
        /// modules is then only added to Items.
        /// </summary>
        private readonly SynchronizationContext _context;
        private readonly FileSystemWatcher _fileWatcher;

        public DynamicDirectoryModuleCatalog(string modulePath)
        {
            _context = SynchronizationContext.Current;
            ModulePath = modulePath;

            // The watcher raises events as soon as it is built, so a DLL can arrive before
            // InnerLoad runs. The constructor throws if ModulePath is not an existing directory.
            _fileWatcher = new FileSystemWatcher(ModulePath, "*.dll")
            {
                EnableRaisingEvents = true
            };
            _fileWatcher.Created += FileWatcher_Created;
        }

        private void FileWatcher_Created(object sender, FileSystemEventArgs e)
        {
            // Checks up to 10 times, 50 ms apart (about 500 ms in all), for the file to exist
            // and be fully written before scanning it. Errors are logged here and never reach the watcher.
            Task.Run(async () =>
            {
                const int maxAttempts = 10;
                const int initialDelay = 50;

                for (int attempt = 0; attempt < maxAttempts; attempt++)
                {
                    // A file still being copied keeps a handle open, so the exclusive open fails
                    // and the loop waits another 50 ms.
                    if (File.Exists(e.FullPath) && CanOpenExclusively(e.FullPath))
                    {
                        try
                        {
                            LoadModuleCatalog(e.FullPath, true);
                        }
                        catch (Exception ex)
                        {
                            LogError($"Error processing file {e.FullPath}: {ex}");
                        }
                        // The loop returns after the first openable attempt even if loading
                        // failed, so a bad file is not retried.
                        return;
                    }

                    await Task.Delay(initialDelay);
                }

                LogError($"File {e.FullPath} could not be found or opened after {maxAttempts} attempts.");
            });
        }

        /// <summary>
        /// Returns true only when no other handle to the file is open, because FileShare.None
        /// refuses to share. Lock and permission errors count as "not ready".
        /// </summary>
        private static bool CanOpenExclusively(string path)
        {
            try
            {
                using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Prism's hook for loading the catalog; it scans the whole ModulePath folder rather than a
        /// single file.
        /// </summary>
        protected override void InnerLoad()
        {
            LoadModuleCatalog(ModulePath);
        }

        /// <summary>
        /// Checks the path, scans it in a child domain, appends the results to Items, then loads
        /// them. Every failure is logged here, and nothing escapes to the caller.
        /// </summary>
        private void LoadModuleCatalog(string path, bool isFile = false)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    LogError($"Path {path} cannot be null.");
                    return;
                }

                if (isFile && !File.Exists(path))
                {
                    LogError($"File {path} could not be found.");
                    return;
                }

                if (!isFile && !Directory.Exists(path))
                {
                    LogError($"Directory {path} could not be found.");
                    return;
                }

                // Assemblies opened for scanning stay in this child domain and are released when
                // it unloads, so the main domain keeps only the returned infos.
                var childDomain = BuildChildDomain(AppDomain.CurrentDomain);
                try
                {
                    Type loaderType = typeof(InnerModuleInfoLoader);

                    // The loader derives from MarshalByRefObject, so Unwrap yields a proxy and
                    // GetModuleInfos actually runs inside the child domain.
                    var moduleInfoLoader = (InnerModuleInfoLoader)childDomain.CreateInstanceFrom(loaderType.Assembly.Location, loaderType.FullName).Unwrap();

                    var moduleInfos = moduleInfoLoader.GetModuleInfos(path, isFile);
                    // A file created later is scanned on a pool thread, so the shared list is
                    // changed on the captured context, the one LoadModules loads on.
                    if (_context != null)
                    {
                        _context.Send(_ => Items.AddRange(moduleInfos), null);
                    }
                    else
                    {
                        Items.AddRange(moduleInfos);
                    }

                    // With 11 modules, each one is loaded in parallel on pool threads, not on the
                    // captured context. With 10 or fewer, they are loaded in order on the context.
                    if (moduleInfos.Length > 10)
                    {
                        Parallel.ForEach(moduleInfos, module => LoadModuleWithErrorHandling(module));
                    }
                    else
                    {
                        LoadModules(moduleInfos);
                    }
                }
                catch (Exception ex)
                {
                    LogError($"Error loading modules: {ex}");
                }
                finally
                {
                    // Runs on success and on failure. If Unload itself throws, the outer catch
                    // logs it.
                    AppDomain.Unload(childDomain);
                }
            }
            catch (Exception ex)
            {
                LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Logs each module's failure on its own, so one bad module does not stop the rest of a
        /// Parallel.ForEach.
        /// </summary>
        private static void LoadModuleWithErrorHandling(ModuleInfo module)
        {
            try
            {
                ServiceLocator.Current.GetInstance<IModuleManager>().LoadModule(module.ModuleName);
            }
            catch (Exception ex)
            {
                LogError($"Error loading module {module.ModuleName}: {ex}");
            }
        }

        private void LoadModules(ModuleInfo[] modules)
        {
            if (_context == null)
            {
                return;
            }

            var manager = ServiceLocator.Current.GetInstance<IModuleManager>();
            // Send blocks until the loop has run on the context thread. A module that fails is
            // logged, and the loop goes on to the next one.
            _context.Send(
                _ =>
                {
                    foreach (var module in modules)
                    {
                        try
                        {
                            manager.LoadModule(module.ModuleName);
                        }
                        catch (Exception ex)
                        {
                            LogError($"Error loading module {module.ModuleName}: {ex}");
                        }
                    }
                },
                null);
        }

        /// <summary>
        /// Virtual so that subclasses can change how the domain is built. It copies the parent's
        /// evidence and setup, so the child resolves assemblies from the same base directory.
        /// </summary>
        protected virtual AppDomain BuildChildDomain(AppDomain parentDomain)
        {
            if (parentDomain == null)
                throw new ArgumentNullException(nameof(parentDomain));

            var evidence = new System.Security.Policy.Evidence(parentDomain.Evidence);
            var setup = parentDomain.SetupInformation;
            return AppDomain.CreateDomain("DiscoveryRegion", evidence, setup);
        }

        private static void LogError(string message)
        {
            // WriteAllText overwrites the file, so only the latest message survives. Any IO or
            // access error while writing is ignored.
            var logPath = Path.Combine(@"C:\Logs\Falcon\", "Falcon_Startup_Error.txt");
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(logPath));
                File.WriteAllText(logPath, message);
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        /// <summary>
        /// Created inside the child domain. Its calls to LogError also run there and write to the
        /// same file.
        /// </summary>
        private class InnerModuleInfoLoader : MarshalByRefObject
        {
            internal ModuleInfo[] GetModuleInfos(string path, bool isFile = false)
            {
                var moduleInfos = new List<ModuleInfo>();

                try
                {
                    if (isFile)
                    {
                        moduleInfos.AddRange(LoadModuleInfosFromAssembly(path));
                    }
                    else
                    {
                        // Only the top folder is scanned; subfolders are ignored.
                        foreach (var file in Directory.GetFiles(path, "*.dll"))
                        {
                            moduleInfos.AddRange(LoadModuleInfosFromAssembly(file));
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An error here stops the scan but keeps the infos already collected.
                    LogError($"Error loading module infos: {ex}");
                }

                return moduleInfos.ToArray();
            }

            private IEnumerable<ModuleInfo> LoadModuleInfosFromAssembly(string assemblyPath)
            {
                try
                {
                    var assembly = Assembly.LoadFrom(assemblyPath);
                    var moduleType = typeof(IModule);

                    // Where and Select are lazy and run during AddRange in GetModuleInfos. An
                    // exception from CreateModuleInfo is therefore caught there, not by this
                    // method's catch. The filter keeps public, non-abstract types that implement
                    // IModule.
                    return assembly.GetExportedTypes()
                        .Where(type => moduleType.IsAssignableFrom(type) && type != moduleType && !type.IsAbstract)
                        .Select(CreateModuleInfo);
                }
                catch (Exception ex)
                {
                    LogError($"Error loading assembly {assemblyPath}: {ex}");
                    return Enumerable.Empty<ModuleInfo>();
                }
            }

            /// <summary>
            /// For a type MapModule marked [Module(ModuleName = "Maps", OnDemand = true)] and
            /// [ModuleDependency("Core")], this yields the name "Maps", OnDemand mode and DependsOn
            /// {"Core"}. Without the attribute, the info is named "MapModule" and uses
            /// WhenAvailable.
            /// </summary>
            private static ModuleInfo CreateModuleInfo(Type type)
            {
                var moduleName = type.Name;
                var dependsOn = new Collection<string>();
                var onDemand = false;

                if (type.GetCustomAttributes(typeof(ModuleAttribute), false).Cast<ModuleAttribute>().FirstOrDefault() is ModuleAttribute moduleAttribute)
                {
                    // A Module attribute whose ModuleName is null keeps the type's own name.
                    moduleName = moduleAttribute.ModuleName ?? moduleName;
                    onDemand = moduleAttribute.OnDemand;
                }

                // Passing false means dependency attributes on base classes are not included.
                foreach (ModuleDependencyAttribute dependencyAttribute in type.GetCustomAttributes(typeof(ModuleDependencyAttribute), false))
                {
                    dependsOn.Add(dependencyAttribute.ModuleName);
                }

                return new ModuleInfo(moduleName, type.AssemblyQualifiedName)
                {
                    InitializationMode = onDemand ? InitializationMode.OnDemand : InitializationMode.WhenAvailable,
                    Ref = type.Assembly.CodeBase,
                    DependsOn = dependsOn
                };
            }
        }
    }
}
