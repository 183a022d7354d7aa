/*
 * Turns each IncDecAgLaserDataEvent payload into the label text for the AgLaser flyout. The
 * constructor subscribes, and the handler rounds the height and stores the string in
 * DisplayContent.
 */
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;
using System;

namespace Fentenor.Plugin.Falcon.Main.ViewModels
{
    public class AgLaserFlyoutViewModel : ViewModelBase
    {
        private string _displayContent;
        public string DisplayContent
        {
            get
            {
                return _displayContent;
            }
            set
            {
                SetProperty(ref _displayContent, value);
            }
        }

        public AgLaserFlyoutViewModel()
        {
            EventAggregator.GetEvent<IncDecAgLaserDataEvent>().Subscribe(UpdateDisplayValue);
        }

        private void UpdateDisplayValue(double value)
        {
            // Math.Round defaults to round-half-to-even, so a height of 0.125 shows as 0.12, not
            // 0.13; the interpolation formats the number with the current culture.
            DisplayContent = $@"AgLaser Height : {Math.Round(value, 2)}";
        }
    }
}
