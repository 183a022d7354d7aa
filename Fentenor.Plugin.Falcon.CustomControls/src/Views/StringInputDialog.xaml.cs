using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace Fentenor.Plugin.Falcon.CustomControls.Views;

public class StringInputDialog : CustomDialogBase, System.Windows.Markup.IComponentConnector
{
    internal StringInputDialog CustomStringInputDialog;

    internal Fentenor.Plugin.Styling.FentenorTextBox TextInput;

    internal PasswordBox PasswordInput;

    internal Button btnBack;

    internal Button btnOK;

    internal Button btnCancel;

    internal Grid AlphaNumericKeypad;

    internal Fentenor.Plugin.Falcon.CustomControls.Classes.Keyboard Keyboard;

    private bool _contentLoaded;

    public StringInputDialog()
    {
        InitializeComponent();
    }

    protected override void OnLoaded()
    { 
        _configManagerService.SetActiveView("Message Dialog", true, false);
        DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
        btnCancel.Focus();
        _focusIndex = _buttonList.Count - 1;
        _selectedButton = _buttonList[_focusIndex];
        if (AlphaNumericKeypad.Visibility == Visibility.Visible)
        {
            if (PasswordInput.IsVisible)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Input, (System.Action)delegate
                {
                    System.Windows.Input.Keyboard.Focus(PasswordInput);
                });
                return ;
            }
            TextInput.ScrollToHome();
            TextInput.SelectAll();
        }
    }

    protected override void IterateTabIndexEvent(int value)
    {
        if (!_configManagerService.IsActivateView("Message Dialog"))
        {
            return ;
        }
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, (System.Action)delegate
        {
            DependencyObjectExtension.SetFocusControl(_buttonList, value, ref _focusIndex, ref _selectedButton);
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

    private void StackPanel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
        AlphaNumericKeypad.Visibility = Visibility.Collapsed;
        if (btnOK.IsEnabled)
        {
            btnOK.Focus();
        }
        else
        {
            btnCancel.Focus();
        }
    }

    private void TextInput_GotFocus(object sender, RoutedEventArgs e)
    {
        AlphaNumericKeypad.Visibility = Visibility.Visible;
        if (sender is Fentenor.Plugin.Styling.FentenorTextBox)
        {
            TextInput.ScrollToHome();
            TextInput.SelectAll();
        }
    }

    private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
    {
        if (base.DataContext != null)
        {
            dynamic dst = base.DataContext;
            dst.InputData = ((PasswordBox)sender).Password;
        }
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
            System.Uri resourceLocator = new System.Uri("/Fentenor.Plugin.Falcon.CustomControls;component/views/stringinputdialog.xaml", System.UriKind.Relative);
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
                this.CustomStringInputDialog = ((StringInputDialog)(target));
                break;
            case 2:
                ((System.Windows.Controls.StackPanel)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.StackPanel_MouseLeftButtonDown);
                break;
            case 3:
                this.TextInput = ((Fentenor.Plugin.Styling.FentenorTextBox)(target));
                this.TextInput.GotFocus += new System.Windows.RoutedEventHandler(this.TextInput_GotFocus);
                break;
            case 4:
                this.PasswordInput = ((System.Windows.Controls.PasswordBox)(target));
                this.PasswordInput.PasswordChanged += new System.Windows.RoutedEventHandler(PasswordBox_PasswordChanged);
                this.PasswordInput.GotFocus += new System.Windows.RoutedEventHandler(this.TextInput_GotFocus);
                break;
            case 5:
                this.btnBack = ((System.Windows.Controls.Button)(target));
                break;
            case 6:
                this.btnOK = ((System.Windows.Controls.Button)(target));
                break;
            case 7:
                this.btnCancel = ((System.Windows.Controls.Button)(target));
                break;
            case 8:
                this.AlphaNumericKeypad = ((System.Windows.Controls.Grid)(target));
                break;
            case 9:
                this.Keyboard = ((Fentenor.Plugin.Falcon.CustomControls.Classes.Keyboard)(target));
                break;
            default:
                this._contentLoaded = true;
                break;
        }
    }
}
