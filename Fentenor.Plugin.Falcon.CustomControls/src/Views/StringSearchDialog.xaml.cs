using Fentenor.Plugin.Falcon.CustomControls.Classes;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Threading;
using Bold = System.Windows.Documents.Bold;
using Run = System.Windows.Documents.Run;

namespace Fentenor.Plugin.Falcon.CustomControls.Views;

public class StringSearchDialog : CustomDialogBase, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
{
    internal StringSearchDialog CustomStringSearchDialog;

    internal ItemsControl itmControl1;

    internal Fentenor.Plugin.Styling.FentenorTextBox TextInput;

    internal Button btnOK;

    internal Button btnCancel;

    internal Grid AlphaNumericKeypad;

    internal Fentenor.Plugin.Falcon.CustomControls.Classes.Keyboard Keyboard;

    private bool _contentLoaded;

    public StringSearchDialog()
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

    private void ScrollViewer_ManipulationBoundaryFeedback(object sender, ManipulationBoundaryFeedbackEventArgs e)
    {
        e.Handled = true;
    }

    private void TextBlock_Loaded(object sender, RoutedEventArgs e)
    {
        TextBlock textBlock = (TextBlock)sender;
        ItemModel itemModel = (ItemModel)textBlock.DataContext;
        string text = textBlock.Text;
        bool[] boldIndexes = itemModel.BoldIndexes;
        if (text.Length != boldIndexes.Length)
        {
            return ;
        }
        int runStart = 0;
        bool inBold = false;
        textBlock.Inlines.Clear();
        for (int i = 0; i <= boldIndexes.Length; i++)
        {
            if (inBold)
            {
                if (i == boldIndexes.Length || !boldIndexes[i])
                {
                    textBlock.Inlines.Add(new Bold(new Run(text.Substring(runStart, i - runStart))));
                    runStart = i;
                    inBold = false;
                }
            }
            else if (i == boldIndexes.Length || boldIndexes[i])
            {
                textBlock.Inlines.Add(new Run(text.Substring(runStart, i - runStart)));
                runStart = i;
                inBold = true;
            }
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
            System.Uri resourceLocator = new System.Uri("/Fentenor.Plugin.Falcon.CustomControls;component/views/stringsearchdialog.xaml", System.UriKind.Relative);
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
                this.CustomStringSearchDialog = ((StringSearchDialog)(target));
                break;
            case 2:
                ((System.Windows.Controls.StackPanel)(target)).MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.StackPanel_MouseLeftButtonDown);
                break;
            case 3:
                this.itmControl1 = ((System.Windows.Controls.ItemsControl)(target));
                break;
            case 6:
                this.TextInput = ((Fentenor.Plugin.Styling.FentenorTextBox)(target));
                this.TextInput.GotFocus += new System.Windows.RoutedEventHandler(this.TextInput_GotFocus);
                break;
            case 7:
                this.btnOK = ((System.Windows.Controls.Button)(target));
                break;
            case 8:
                this.btnCancel = ((System.Windows.Controls.Button)(target));
                break;
            case 9:
                this.AlphaNumericKeypad = ((System.Windows.Controls.Grid)(target));
                break;
            case 10:
                this.Keyboard = ((Fentenor.Plugin.Falcon.CustomControls.Classes.Keyboard)(target));
                break;
            default:
                this._contentLoaded = true;
                break;
        }
    }

    /// <summary>
    /// Connect
    /// </summary>
    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    void global::System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target)
    {
        switch (connectionId)
        {
            case 4:
                ((System.Windows.Controls.TextBlock)(target)).Loaded += new System.Windows.RoutedEventHandler(this.TextBlock_Loaded);
                break;
            case 5:
                ((System.Windows.Controls.ScrollViewer)(target)).ManipulationBoundaryFeedback += new System.EventHandler<System.Windows.Input.ManipulationBoundaryFeedbackEventArgs>(this.ScrollViewer_ManipulationBoundaryFeedback);
                break;
        }
    }
}
