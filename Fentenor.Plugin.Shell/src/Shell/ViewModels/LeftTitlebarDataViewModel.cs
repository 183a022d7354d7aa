/*
 * Backs the left side of the shell title bar: three text lines with their own brushes, a shared
 * font size, menu visibility and whether the menu buttons are enabled. The constructor subscribes
 * to five aggregated events and then sets the defaults. Each handler copies its event payload into
 * bound properties that raise change notifications. Text and colour arrays update their slots by
 * index, so one payload can change some lines and leave the others as they were.
 */
using System.Windows;
using System.Windows.Media;

using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Events;

namespace Fentenor.Plugin.Shell.ViewModels
{
    public class LeftTitlebarDataViewModel : ViewModelBase
    {
        private Visibility _menuVisiblity;
        public Visibility MenuVisiblity
        {
            get { return _menuVisiblity; }
            set { SetProperty(ref _menuVisiblity, value); }
        }

        public bool MenuButtonsEnabled
        {
            get { return _menuButtonsEnabled; }
            set { SetProperty(ref _menuButtonsEnabled, value); }
        }
        /// <summary>
        /// Starts true so the buttons are usable before any ApplicationMenuEnabledCommand arrives.
        /// </summary>
        private bool _menuButtonsEnabled = true;

        private float _topTextFontSize;
        public float TopTextFontSize
        {
            get { return _topTextFontSize; }
            set
            {
                if (_topTextFontSize != value)
                {
                    SetProperty(ref _topTextFontSize, value);
                }
            }
        }

      
        private string _topText0;
        public string TopText0
        {
            get { return _topText0; }
            set { SetProperty(ref _topText0, value); }
        }

        private string _topText1;
        public string TopText1
        {
            get { return _topText1; }
            set { SetProperty(ref _topText1, value); }
        }

        private string _topText2;
        public string TopText2
        {
            get { return _topText2; }
            set { SetProperty(ref _topText2, value); }
        }

        private Brush _topText0Color;

        public Brush TopText0Color
        {
            get { return _topText0Color; }
            set
            {
                if (_topText0Color != value)
                {
                    // Brush does not overload !=, so this compares references, and a separate
                    // brush with the same colour still counts as a change.
                    SetProperty(ref _topText0Color, value);
                }
            }
        }

        private Brush _topText1Color;

        public Brush TopText1Color
        {
            get { return _topText1Color; }
            set
            {
                if (_topText1Color != value)
                {
                    SetProperty(ref _topText1Color, value);
                }
            }
        }

        private Brush _topText2Color;
        public Brush TopText2Color
        {
            get { return _topText2Color; }
            set
            {
                if (_topText2Color != value)
                {
                    SetProperty(ref _topText2Color, value);
                }
            }
        }
        public LeftTitlebarDataViewModel()
        {
            // The handlers only see events published after these calls, so the defaults set below
            // hold until the first matching event.
            EventAggregator.GetEvent<ShellTitleBarLeftTextUpdateCommand>().Subscribe(ReceiveTextUpdateMethod);
            EventAggregator.GetEvent<ShelltitleBarLeftFontSizeUpdateCommand>().Subscribe(ReceiveFontSizeUpdateMethod);
            EventAggregator.GetEvent<ShelltitleBarLeftTextColorUpdateCommand>().Subscribe(ReceiveTextColorUpdateMethod);
            EventAggregator.GetEvent<ApplicationMenuEnabledCommand>().Subscribe(ReceiveMenuEnabledEvent);
            EventAggregator.GetEvent<MenuVisibleEvent>().Subscribe(ShowOrHideMenu);
            MenuVisiblity = Visibility.Visible;


            TopText0Color = Brushes.White;
            TopText1Color = Brushes.White;
            TopText2Color = Brushes.White;
            // The font size is 22 until a ShelltitleBarLeftFontSizeUpdateCommand arrives.
            TopTextFontSize = 22;
        }

        private void ReceiveTextUpdateMethod(string[] text)
        {
            if (text.Length > 0 && text[0] != null)
            {
                TopText0 = text[0];
            }

            if (text.Length > 1 && text[1] != null)
            {
                TopText1 = text[1];
            }


            if (text.Length > 2 && text[2] != null)
            {
                TopText2 = text[2];
            }
        }

        private void ReceiveFontSizeUpdateMethod(float fs)
        {
            TopTextFontSize = fs;
        }

        /// <summary>
        /// Uses the same slot rules as the text handler, so { Brushes.Red } recolours only the
        /// first line.
        /// </summary>
        private void ReceiveTextColorUpdateMethod(Brush[] colors)
        {
            if (colors.Length > 0 && colors[0] != null)
            {
                TopText0Color = colors[0];
            }

            if (colors.Length > 1 && colors[1] != null)
            {
                TopText1Color = colors[1];
            }


            if (colors.Length > 2 && colors[2] != null)
            {
                TopText2Color = colors[2];
            }
        }

        private void ReceiveMenuEnabledEvent(bool _pEnabled)
        {
            MenuButtonsEnabled = _pEnabled;
        }

        private void ShowOrHideMenu(bool parameter)
        {
            // False collapses the menu, which removes it from layout instead of only hiding it.
            MenuVisiblity = (parameter) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
