// Stand-in for Prism 6 Prism.Unity.UnityBootstrapper (not served here), on the served Unity 5.
// Run makes the logger, the module catalog, the container and the service locator, then the shell
// (with its regions), and last initializes the modules.
using System;
using System.Collections.Generic;
using System.Windows;
using CommonServiceLocator;
using Prism.Events;
using Prism.Logging;
using Prism.Modularity;
using Prism.Regions;
using Unity;
using Unity.Lifetime;

namespace Prism.Unity
{
    public abstract class UnityBootstrapper
    {
        public IUnityContainer Container { get; protected set; }

        protected ILoggerFacade Logger { get; set; }

        protected IModuleCatalog ModuleCatalog { get; set; }

        protected DependencyObject Shell { get; set; }

        /// <summary>
        /// Unlike Prism 6, where Run() calls Run(true) and a runWithDefaultConfiguration flag can
        /// skip defaults, this stub's Run takes no flag and skips ConfigureModuleCatalog, the
        /// region adapter mappings, the default region behaviors and the framework exception types.
        /// </summary>
        public void Run()
        {
            Logger = CreateLogger();
            Logger.Log("Logger ready.", Category.Debug, Priority.Low);

            ModuleCatalog = CreateModuleCatalog();

            Container = CreateContainer();
            ConfigureContainer();
            ConfigureServiceLocator();
            Logger.Log("Container and service locator configured.", Category.Debug, Priority.Low);

            Shell = CreateShell();
            if (Shell != null)
            {
                RegionManager.SetRegionManager(Shell, Container.Resolve<IRegionManager>());
                RegionManager.UpdateRegions();
                InitializeShell();
                Logger.Log("Shell created and initialized.", Category.Debug, Priority.Low);
            }

            if (Container.IsRegistered(typeof(IModuleManager)))
            {
                InitializeModules();
                Logger.Log("Modules initialized.", Category.Debug, Priority.Low);
            }
        }

        /// <summary>
        /// Abstract here, whereas Prism 6's bootstrapper is virtual and makes a TextLogger by
        /// default.
        /// </summary>
        protected abstract ILoggerFacade CreateLogger();

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ModuleCatalog();
        }

        protected virtual IUnityContainer CreateContainer()
        {
            return new UnityContainer();
        }

        /// <summary>Registers the logger, the catalog and Prism's services as single instances.</summary>
        protected virtual void ConfigureContainer()
        {
            Container.RegisterInstance<ILoggerFacade>(Logger);
            Container.RegisterInstance<IModuleCatalog>(ModuleCatalog);
            if (!Container.IsRegistered(typeof(IServiceLocator)))
            {
                Container.RegisterInstance<IServiceLocator>(new UnityServiceLocatorAdapter(Container));
            }
            RegisterTypeIfMissing(typeof(IModuleManager), typeof(ModuleManager));
            RegisterTypeIfMissing(typeof(IRegionManager), typeof(RegionManager));
            RegisterTypeIfMissing(typeof(IEventAggregator), typeof(EventAggregator));
        }

        protected virtual void ConfigureServiceLocator()
        {
            IServiceLocator locator = Container.Resolve<IServiceLocator>();
            ServiceLocator.SetLocatorProvider(() => locator);
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        protected virtual void InitializeModules()
        {
            Container.Resolve<IModuleManager>().Run();
        }

        protected void RegisterTypeIfMissing(Type fromType, Type toType)
        {
            if (!Container.IsRegistered(fromType))
            {
                Container.RegisterType(fromType, toType, null, new ContainerControlledLifetimeManager());
            }
        }

        /// <summary>The CommonServiceLocator over the Unity container.</summary>
        private sealed class UnityServiceLocatorAdapter : ServiceLocatorImplBase
        {
            private readonly IUnityContainer _container;

            public UnityServiceLocatorAdapter(IUnityContainer container)
            {
                _container = container;
            }

            protected override object DoGetInstance(Type serviceType, string key)
            {
                return _container.Resolve(serviceType, key);
            }

            protected override IEnumerable<object> DoGetAllInstances(Type serviceType)
            {
                return _container.ResolveAll(serviceType);
            }
        }
    }
}
