/*
 * A StackPanel view whose children, declared in XAML, bind to the view model passed to its
 * constructor.
 */
namespace Fentenor.Plugin.Shell.Views {
    
    
    /// <summary>
    /// LeftTitlebarData
    /// </summary>
    public partial class LeftTitlebarData : global::System.Windows.Controls.StackPanel {
        
        public LeftTitlebarData(ViewModels.LeftTitlebarDataViewModel viewModel) {
            InitializeComponent();
            // Bindings in the loaded markup resolve against this view model.
            DataContext = viewModel;
        }
    }
}
