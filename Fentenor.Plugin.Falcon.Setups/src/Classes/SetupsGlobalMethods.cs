/*
 * Holds small data classes for the Falcon setup screens and shared helpers for their view models.
 * BodyPanelItems carries four values with fixed starting defaults. The Gui*Items classes group WPF
 * Ellipse shapes and colours for drawing panels. SetupsGlobalMethods supplies always-true command
 * guards, a list-to-ObservableCollection extension and a caption toggle for buttons. The Misc
 * namespace holds plain property bags for the bottom control buttons.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Plugin.Infrastructure.Services;

/*-------Body Panel-------*/

namespace Fentenor.Plugin.Falcon.Setups.Classes
{
    /// <summary>
    /// Plain settings bag; its only logic is the starting values set in the constructor.
    /// </summary>
    internal sealed class BodyPanelItems
    {
        public bool BodyDriverFrontLeft { get; set; }
        public bool BodyDriverMiddleRight { get; set; }
        public int BodyLeftWingRandIndex { get; set; }
        public int BodyRightWingRandIndex { get; set; }

        /// <summary>
        /// New instances start with BodyDriverFrontLeft false, BodyDriverMiddleRight true and the
        /// two index values 1 and 3, so a caller that sets nothing gets these rather than the type
        /// defaults.
        /// </summary>
        public BodyPanelItems()
        {
            BodyDriverFrontLeft = false;
            BodyDriverMiddleRight = true;
            BodyLeftWingRandIndex = 1;
            BodyRightWingRandIndex = 3;
        }
    }

    /// <summary>
    /// The Ellipse lists start empty rather than null, so callers can Add to them at once. The
    /// Color properties are never set here and stay the struct default (all channels zero) until a
    /// caller assigns them.
    /// </summary>
    internal sealed class GuiBodyPanelItems
    {
        public List<Ellipse> Flaps = new List<Ellipse>();
        public List<Ellipse> Ailerons = new List<Ellipse>();
        public List<Ellipse> Elevators = new List<Ellipse>();
        public List<Ellipse> Rudders = new List<Ellipse>();
        public List<Ellipse> Camera = new List<Ellipse>();
        public List<Ellipse> Lights = new List<Ellipse>();
        public List<Ellipse> DamGate = new List<Ellipse>();
        public Color DownElement { get; set; }
        public Color UpElement { get; set; }
        public Color StartElement { get; set; }
        public Color CrawlElement { get; set; }
        public Color CombatElement { get; set; }
        public Color PatternElement { get; set; }
        public Color NavElement { get; set; }
        public Color Up { get; set; }
        public Color Down { get; set; }
    }

    /*-------Internal Wing-------*/

    internal sealed class GuiInternalWingItems
    {
        public List<Ellipse> Flaps = new List<Ellipse>();
        public List<Ellipse> Ailerons = new List<Ellipse>();
        public List<Ellipse> Elevators = new List<Ellipse>();
        public List<Ellipse> Rudders = new List<Ellipse>();
        public List<Ellipse> Camera = new List<Ellipse>();
        public List<Ellipse> Lights = new List<Ellipse>();
        public List<Ellipse> ControlValues = new List<Ellipse>();
        public List<Ellipse> Valves = new List<Ellipse>();
    }

    /*-------External Wing-------*/

    internal sealed class GuiExternalWingItems
    {
        public List<Ellipse> Valves = new List<Ellipse>();
    }

    internal static class SetupsGlobalMethods
    {
        /// <summary>
        /// Always true, so a command built with this guard is never disabled. This generic overload
        /// fits DelegateCommand&lt;T&gt;, which needs a one-argument predicate.
        /// </summary>
        public static bool CanExecute<T>(T obj)
        {
            return true;
        }

        /// <summary>
        /// The parameterless overload fits the plain DelegateCommand guard; it also always returns
        /// true.
        /// </summary>
        public static bool CanExecute()
        {
            return true;
        }

        /// <summary>
        /// The list as an ObservableCollection, as FalconDataService.ConvertToObservableCollection
        /// makes it (with sort the caller's list is sorted in place; nulls become "").
        /// </summary>
        public static ObservableCollection<T> ConvertToObservableCollection<T>(this List<T> list, bool sort = true)
        {
            // Strings go to the data service's converter. The double cast through object is needed
            // because the compiler cannot convert ObservableCollection<string> to
            // ObservableCollection<T> directly, even when T is string at run time.
            if (list is List<string> stringlist)
                return (ObservableCollection<T>)(object)FalconDataService.ConvertToObservableCollection(stringlist, sort);

            // Any other T uses List<T>.Sort with the default comparer, which throws
            // InvalidOperationException if T does not implement IComparable.
            if (sort)
                list.Sort();
            return new ObservableCollection<T>(list);
        }

        /// <summary>
        /// A click flips the button's caption between its on and off texts.
        /// </summary>
        public static void SetOnOffButton(Button button, string onText, string offText)
        {
            // Content that is not a string becomes null through the as cast, so the caption is set
            // to onText. Example: with onText "On" and offText "Off", content "On" becomes "Off"
            // and anything else becomes "On". A null onText throws here.
            button.Content = onText.Equals(button.Content as string) ? offText : onText;
        }
    }
}

namespace Fentenor.Plugin.Falcon.Setups.Misc
{
    internal sealed class BottomControlButton
    {
        public int ButtonId { get; set; }
        public E_DatabaseId DataBaseId { get; set; }
        public string DisplayString { get; set; }
        public int DisplayValue { get; set; }
    }

    /// <summary>
    /// The only button class here left open for inheritance. Its DisplayString is a
    /// TranslationSource, not a string, so the caption can follow the selected language.
    /// </summary>
    internal class BottomControlTabButton
    {
        public int ButtonId { get; set; }
        public E_DatabaseId DataBaseId { get; set; }
        public int DisplayValue { get; set; }
        public TranslationSource DisplayString { get; set; }
    }

    internal sealed class BottomControlColorButton
    {
        public int ButtonId { get; set; }
        public E_DatabaseId DataBaseId { get; set; }
        public int DisplayValue { get; set; }
        public string DisplayString1 { get; set; }
        public string DisplayString2 { get; set; }
    }

    /// <summary>
    /// This class spells the property DatabaseId, while the other three classes use DataBaseId.
    /// Bindings and initialisers must use the exact name of each class.
    /// </summary>
    internal sealed class BottomControlButtons
    {
        public int ButtonId { get; set; }
        public E_DatabaseId DatabaseId { get; set; }
        public string FunctionName { get; set; }
        public bool IsEnabled { get; set; }
    }
}
