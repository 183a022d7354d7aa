/*
 * Puts a Yes/No question up through the metro dialog coordinator. The dialog's callback first
 * hides the dialog and then, only on Yes, increments the load counter through MainControlService.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using System;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Asks, after a custom hopper load was entered, whether the load counter should count
        /// this load; Yes increments it through the main control service.
        /// </summary>
        private void OfferToIncrementLoadCounter()
        {
            MessageDialog dialog = new MessageDialog();
            MessageDialogViewModel viewModel = new MessageDialogViewModel(new MessageDialogInputData("Increment the load counter?", E_MessageDialogButtons.YesNo, "", false, false, E_MessageDialogType.MESSAGEDIALOG), async instance =>
            {
                try
                {
                    // A failure to hide the dialog is swallowed so that the answer is still acted
                    // on.
                    await DialogCoordinator.HideMetroDialogAsync(this, dialog);
                }
                catch
                {
                }
                if (instance.MessageDialogResult == E_MessageDialogResult.Yes)
                    MainControlService.IncrementLoadCount();
            });
            dialog.DataContext = viewModel;
            try
            {
                // The call is not awaited, so the method returns while the question is open; the
                // answer arrives in the callback.
                DialogCoordinator.ShowMetroDialogAsync(this, dialog);
            }
            catch (Exception ex)
            {
                // The log time is UTC shifted by the current status offset.
                string error = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : OfferToIncrementLoadCounter {CODE_FILE}.";
                LoggingService.SaveLogFile(error, $"{error} : Exception : {ex.ToString()}.");
            }
        }
    }
}
