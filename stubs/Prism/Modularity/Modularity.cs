// Stand-in for Prism 6 Prism.Modularity (not served here): IModule, ModuleInfo, InitializationMode,
// ModuleAttribute, ModuleDependencyAttribute, IModuleCatalog, ModuleCatalog and IModuleManager with
// ModuleManager. LoadModule finds the module in the catalog, loads the modules it depends on first,
// creates the module type through the service locator (the container) and calls Initialize, once
// per module.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using CommonServiceLocator;

namespace Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }

    public enum InitializationMode
    {
        WhenAvailable,
        OnDemand
    }

    internal enum ModuleState
    {
        NotStarted,
        Initializing,
        Initialized
    }

    /// <summary>What a catalog knows of one module. Serializable, so it can leave a discovery domain.</summary>
    [Serializable]
    public class ModuleInfo
    {
        public ModuleInfo(string name, string type)
        {
            ModuleName = name ?? throw new ArgumentNullException(nameof(name));
            ModuleType = type ?? throw new ArgumentNullException(nameof(type));
            DependsOn = new Collection<string>();
        }

        public string ModuleName { get; set; }

        /// <summary>The assembly-qualified name of the module's type.</summary>
        public string ModuleType { get; set; }

        /// <summary>Where the module's assembly is, as a file URI.</summary>
        public string Ref { get; set; }

        public Collection<string> DependsOn { get; set; }

        public InitializationMode InitializationMode { get; set; }

        internal ModuleState State { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }

        public bool OnDemand { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; }
    }

    public interface IModuleCatalog
    {
        IEnumerable<ModuleInfo> Modules { get; }

        void Initialize();
    }

    public class ModuleCatalog : IModuleCatalog
    {
        private bool _isLoaded;

        public Collection<ModuleInfo> Items { get; } = new Collection<ModuleInfo>();

        public virtual IEnumerable<ModuleInfo> Modules
        {
            get
            {
                lock (Items)
                {
                    return Items.ToArray();
                }
            }
        }

        /// <summary>Loads the catalog the first time.</summary>
        public virtual void Initialize()
        {
            // Prism validates the catalog after loading it (duplicate names, missing or cyclic
            // dependencies). This stub checks nothing here, so a duplicate name goes unreported
            // and Find takes the first module with that name.
            if (!_isLoaded)
            {
                Load();
            }
        }

        public virtual void Load()
        {
            _isLoaded = true;
            InnerLoad();
        }

        /// <summary>Fills Items; the plain catalog has nothing to load.</summary>
        protected virtual void InnerLoad()
        {
        }
    }

    public interface IModuleManager
    {
        void Run();

        void LoadModule(string moduleName);
    }

    public class ModuleManager : IModuleManager
    {
        private readonly IModuleCatalog _moduleCatalog;
        private readonly IServiceLocator _serviceLocator;
        private readonly object _sync = new object();

        public ModuleManager(IModuleCatalog moduleCatalog, IServiceLocator serviceLocator)
        {
            _moduleCatalog = moduleCatalog ?? throw new ArgumentNullException(nameof(moduleCatalog));
            _serviceLocator = serviceLocator ?? throw new ArgumentNullException(nameof(serviceLocator));
        }

        /// <summary>Loads the catalog, then initializes every module that is WhenAvailable.</summary>
        public void Run()
        {
            _moduleCatalog.Initialize();
            foreach (ModuleInfo module in _moduleCatalog.Modules.Where(m => m.InitializationMode == InitializationMode.WhenAvailable))
            {
                Load(module, new List<string>());
            }
        }

        public void LoadModule(string moduleName)
        {
            ModuleInfo module = Find(moduleName)
                ?? throw new InvalidOperationException(string.Format("Module {0} was not found in the catalog.", moduleName));
            Load(module, new List<string>());
        }

        private ModuleInfo Find(string moduleName)
        {
            return _moduleCatalog.Modules.FirstOrDefault(m => m.ModuleName == moduleName);
        }

        private void Load(ModuleInfo module, List<string> path)
        {
            lock (_sync)
            {
                if (module.State == ModuleState.Initialized)
                    return;
                if (module.State == ModuleState.Initializing)
                    throw new InvalidOperationException(string.Format("Cyclic module dependency: {0}.", string.Join(" -> ", path.Concat(new[] { module.ModuleName }))));
                module.State = ModuleState.Initializing;
            }
            try
            {
                path.Add(module.ModuleName);
                foreach (string dependency in module.DependsOn)
                {
                    ModuleInfo dependsOn = Find(dependency)
                        ?? throw new InvalidOperationException(string.Format("Module {0} depends on {1}, which is not in the catalog.", module.ModuleName, dependency));
                    Load(dependsOn, path);
                }
                path.RemoveAt(path.Count - 1);

                var instance = (IModule)_serviceLocator.GetInstance(ResolveType(module));
                instance.Initialize();
                module.State = ModuleState.Initialized;
            }
            catch
            {
                module.State = ModuleState.NotStarted;
                throw;
            }
        }

        /// <summary>The module's type, loading its assembly from Ref when it is not loaded yet.</summary>
        private static Type ResolveType(ModuleInfo module)
        {
            Type type = Type.GetType(module.ModuleType);
            if (type != null)
                return type;
            if (string.IsNullOrEmpty(module.Ref))
                throw new InvalidOperationException(string.Format("Type {0} of module {1} cannot be found.", module.ModuleType, module.ModuleName));
            string file = Uri.TryCreate(module.Ref, UriKind.Absolute, out Uri uri) && uri.IsFile ? uri.LocalPath : module.Ref;
            Assembly assembly = Assembly.LoadFrom(Path.GetFullPath(file));
            string typeName = module.ModuleType.Split(',')[0].Trim();
            return assembly.GetType(typeName, true);
        }
    }
}
