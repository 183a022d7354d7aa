using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Management.Instrumentation;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
    }
}
