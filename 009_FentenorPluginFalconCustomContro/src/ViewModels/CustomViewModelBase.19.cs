using System.Diagnostics.CodeAnalysis;
using System.IO.Ports;
using System.Management.Instrumentation;
using System.Windows;
using Prism.Commands;
using Prism.Events;
using Prism.Regions;
using Prism.Services.Dialogs;
using Fentenor.Events;
using Fentenor.Languages;
using Fentenor.Model;
using Fentenor.Model.CalibrationModels;
using Fentenor.Plugin.Infrastructure;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Framework;
using Fentenor.Plugin.Infrastructure.Models;
using Fentenor.Serialization;
using Fentenor.Services;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
    }
}
