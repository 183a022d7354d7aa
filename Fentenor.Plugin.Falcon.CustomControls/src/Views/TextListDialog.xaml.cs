using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.CustomControls.Views;

public class TextListDialog : CustomDialogBase, System.Windows.Markup.IComponentConnector
{
    internal TextListDialog CustomTextListDialog;

    internal Button btnOk;

    private bool _contentLoaded;

    public TextListDialog()
    {
        InitializeComponent();
    }

    protected override void OnLoaded()
    {
        _configManagerService.SetActiveView("Message Dialog", true, false);
        DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
        if (_buttonList.Count > 0)
        {
            _filteredButtonList = _buttonList.Where((Button a) => a.Visibility == Visibility.Visible).ToList();
        }
        _focusIndex = _filteredButtonList.Count - 1;
        _selectedButton = _filteredButtonList[_focusIndex];
    }

    protected override void IterateTabIndexEvent(int value)
    {
        if (!_configManagerService.IsActivateView("Message Dialog"))
        {
            return ;
        }
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (System.Action)delegate
        {
            DependencyObjectExtension.SetFocusControl(_filteredButtonList, value, ref _focusIndex, ref _selectedButton);
        });
    }

    protected override void ControlClickEvent(object value)
    {
        if (!_configManagerService.IsActivateView("Message Dialog"))
        {
            return ;
        }
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (System.Action)delegate
        {
            _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
        });
    }

    /// <summary>
    /// InitializeComponent
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    public void InitializeComponent()
    {
        if (!_contentLoaded)
        {
            _contentLoaded = true;
            System.Uri resourceLocator = new System.Uri("/Fentenor.Plugin.Falcon.CustomControls;component/views/textlistdialog.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocator);
        }
    }

    /// <summary>
    /// _CreateDelegate
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    internal System.Delegate _CreateDelegate(System.Type delegateType, string handler)
    {
        return System.Delegate.CreateDelegate(delegateType, this, handler);
    }

    /// <summary>
    /// Connect
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
    {
        switch (connectionId)
        {
            case 1:
                this.CustomTextListDialog = ((TextListDialog)(target));
                break;
            case 2:
                this.btnOk = ((System.Windows.Controls.Button)(target));
                break;
            default:
                this._contentLoaded = true;
                break;
        }
    }
}
