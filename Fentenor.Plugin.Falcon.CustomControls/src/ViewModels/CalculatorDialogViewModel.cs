using Fentenor.Plugin.Infrastructure.Base;
using System;
using System.Windows.Input;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    /// <summary>
    /// Calculator dialog state. The view works out the results itself; the liquid cal factor
    /// correction is handed here as AdjustedCalFactor, followed by OnCalFactorCalculated, which
    /// raises CalFactorCalculated. Closing runs the close handler.
    /// </summary>
    public class CalculatorDialogViewModel : ViewModelBase
    {
        private double _adjustedCalFactor;
        public double AdjustedCalFactor
        {
            get { return _adjustedCalFactor; }
            set { SetProperty(ref _adjustedCalFactor, value); }
        }

        public event EventHandler CalFactorCalculated;

        public CalculatorDialogViewModel(Action<CalculatorDialogViewModel> closeHandler)
        {
            CloseCommand = new SimpleCommand { ExecuteDelegate = o => CloseDialog(closeHandler) };
        }

        public ICommand CloseCommand { get; private set; }

        public void OnCalFactorCalculated()
        {
            CalFactorCalculated?.Invoke(this, EventArgs.Empty);
        }

        private void CloseDialog(Action<CalculatorDialogViewModel> closeHandler)
        {
            ConfigManagerService.SetPreviousViewAsActive();
            closeHandler(this);
        }
    }
}
