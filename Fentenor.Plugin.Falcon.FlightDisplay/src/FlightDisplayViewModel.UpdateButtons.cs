/*
 * Lays out and styles twenty Btn slots of the flight display view model from the active display's
 * LeftDisplayButtonList, and returns an optional timing trace. It first counts the used entries of
 * each kind and lowers two per-kind heights together until the column fits in 450 units. Then, for
 * slots 0 through 19, it either collapses the slot or sets its visibility, colours, height,
 * margin, enabled state, font weight and text. ButtonUsed, IsButtonType, GetButtonText and
 * GetLeftButtonForegroundColor decide each slot, and FTDIStatus.LogAllFunctions turns the per-step
 * millisecond trace on. Exceptions are written to LoggingService, and the log file is saved
 * whether the body succeeds or fails.
 */
using System;
using System.Runtime.CompilerServices;
using System.Resources;
using Prism.Events;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using Unity;
using Fentenor.Model;
using System.Windows;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;

namespace Fentenor.Plugin.Falcon.FlightDisplay.ViewModels
{
    public partial class FlightDisplayViewModel : CustomViewModelBase
    {
        /// <summary>
        /// Returns the trace text, which stays empty unless LogAllFunctions is on. Exceptions
        /// thrown inside the try block are caught and logged here rather than passed to the caller,
        /// so a failed run looks like a normal return with a shorter trace.
        /// </summary>
        private string UpdateButtons()
        {
            // The trace starts empty so callers get "" when logging is off. Each logged step
            // appends one line that begins with two tabs and ends with CRLF.
            string tempReturn = "";
            try
            {
                // startDT is UtcNow shifted by UTCOffset. Only differences against it are logged,
                // so the offset cancels out. It is reset after each logged step, so each figure is
                // the time since the previous logged step, not since the method began.
                DateTime startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                // rightButtonHeight is the height for entries that IsButtonType accepts. It starts
                // at LEFT_BUTTON_HEIGHT and only ever goes down, in the fit loop below.
                int rightButtonHeight = LEFT_BUTTON_HEIGHT;
                // leftButtonHeight is the height for every other used entry. It starts at 20 and
                // is lowered in step with rightButtonHeight.
                int leftButtonHeight = 20;
                // Counts used entries that IsButtonType accepts. Each of these costs its height
                // plus 4 units of margin in the fit check.
                int tempNumberButtons = 0;
                // Counts used entries that IsButtonType rejects. Each of these costs only its
                // height, because such slots get a zero margin.
                int tempNumberNormalButtons = 0;
                // The header line is written only when logging is on. The flag is read afresh at
                // every step rather than cached once.
                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions) tempReturn += string.Format("\t\tUpdateButtons\r\n");
                // Walks indices 0 through 23. The list is indexed only when ButtonUsed reports the
                // slot as used, so unused indices are never read here. Indices 20 to 23 count
                // toward the fitted heights even though only slots 0 to 19 are given properties
                // below.
                for (int i = 0; i < 24; i++)
                {
                    if (ButtonUsed(i))
                    {
                        // Every used entry lands in exactly one of the two counters. IsButtonType
                        // is the same test that later picks each slot's branch, so the counts
                        // match the heights actually assigned.
                        if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[i])) tempNumberButtons++;
                        else tempNumberNormalButtons++;
                    }
                }
                // The "-1" tag marks the time spent in the counting loop, measured from method
                // entry.
                if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                {
                    tempReturn += string.Format("\t\t-1 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                    // Resetting startDT here means the first slot's figure excludes the counting
                    // time.
                    startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                // Total column height is each accepted entry's height plus 4 for its 2-unit top
                // and bottom margins, plus each other entry's height. Example with 24 rejected
                // entries and none accepted: 24×20=480 exceeds 450, 24×19=456 still exceeds it,
                // and 24×18=432 fits, so leftButtonHeight ends at 18. With no used entries the sum
                // is 0, the loop is skipped and both heights keep their starting values.
                while (tempNumberButtons * (rightButtonHeight + 4) + tempNumberNormalButtons * leftButtonHeight > 450)
                {
                    // Both heights drop by one per pass, so the gap between them stays what it was
                    // at the start. The loop ends as soon as the weighted sum is 450 or less.
                    rightButtonHeight--;
                    leftButtonHeight--;
                }
                // Slot 0 sets the pattern that slots 1 to 19 repeat. A used slot is made visible,
                // styled by kind, given its text and logged. An unused slot only has its
                // Visibility set to Collapsed.
                if (ButtonUsed(0))
                {
                    // Visibility is set before styling. Any exception after this point leaves the
                    // slot visible with its old style values.
                    Btn0Visibility = Visibility.Visible;
                    // Accepted entries get the aqua, enabled style with rightButtonHeight.
                    // Rejected entries fall through to the white, disabled, bold style with
                    // leftButtonHeight.
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[0]))
                    {
                        Btn0Background = GlobalBrushes.AquaBackground;
                        Btn0Foreground = GlobalBrushes.White;
                        // Uses the height already fitted by the loop above. All accepted slots
                        // share this one value rather than computing a height per slot.
                        Btn0Height = rightButtonHeight;
                        // Thickness takes left, top, right, bottom, so this gives 2 units above
                        // and 2 below. That is the +4 in the fit loop, so changing this margin
                        // requires changing the loop's constant too.
                        Btn0Margin = new Thickness(0, 2, 0, 2);
                        // Only accepted entries are enabled. Rejected entries are shown but take
                        // no input, since IsEnabled is false in the other branch.
                        Btn0IsEnabled = true;
                        Btn0FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        // Rejected entries use a white background. That is the same brush the
                        // accepted branch uses for text, so the two kinds are set apart by colour
                        // as well as by weight.
                        Btn0Background = GlobalBrushes.White;
                        // leftButtonHeight is the smaller-or-equal partner only if
                        // LEFT_BUTTON_HEIGHT is at least 20. The loop keeps whatever gap the two
                        // starting values had.
                        Btn0Height = leftButtonHeight;
                        // A zero margin matches the fit loop, which adds nothing beyond
                        // leftButtonHeight for these entries.
                        Btn0Margin = new Thickness(0, 0, 0, 0);
                        // The foreground comes from GetLeftButtonForegroundColor for each entry,
                        // unlike the fixed White used for accepted entries. This adds a second
                        // ActiveDisplay() lookup for the slot.
                        Btn0Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[0]);
                        Btn0IsEnabled = false;
                        // Bold weight here versus Normal for accepted entries is the only font
                        // difference between the two styles.
                        Btn0FontWeight = FontWeights.Bold;
                    }
                    // Text is assigned after either branch, so both kinds get their label from
                    // GetButtonText for the same list entry.
                    Btn0Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[0]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        // The tag is the two-digit slot number. Only visible slots log, so a
                        // missing tag in the trace means that slot was collapsed.
                        tempReturn += string.Format("\t\t00 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        // The reset happens only inside used slots. The next logged figure
                        // therefore also includes the time of any collapsed slots in between.
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn0Visibility = Visibility.Collapsed;
                // Slot 1 repeats slot 0 with index 1 in every lookup and tag "01". When editing a
                // block, its index, its Btn property names and its tag must all change together.
                if (ButtonUsed(1))
                {
                    Btn1Visibility = Visibility.Visible;
                    // Each lookup calls ActiveDisplay() again rather than holding one reference.
                    // Every read in this block comes from whatever that call returns at that
                    // moment.
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[1]))
                    {
                        Btn1Background = GlobalBrushes.AquaBackground;
                        Btn1Foreground = GlobalBrushes.White;
                        Btn1Height = rightButtonHeight;
                        Btn1Margin = new Thickness(0, 2, 0, 2);
                        Btn1IsEnabled = true;
                        Btn1FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn1Background = GlobalBrushes.White;
                        Btn1Height = leftButtonHeight;
                        Btn1Margin = new Thickness(0, 0, 0, 0);
                        Btn1Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[1]);
                        Btn1IsEnabled = false;
                        Btn1FontWeight = FontWeights.Bold;
                    }
                    // As with slot 0, the text is written last, after the kind-specific
                    // properties.
                    Btn1Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[1]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t01 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn1Visibility = Visibility.Collapsed;
                // A collapsed slot keeps its old Background, Height, Text and other values,
                // because only Visibility is written for it. They are all overwritten the next
                // time the slot is used.
                if (ButtonUsed(2))
                {
                    Btn2Visibility = Visibility.Visible;
                    // The same IsButtonType test as in the counting loop is applied here, so this
                    // slot's height is one of the two values the fit loop balanced.
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[2]))
                    {
                        Btn2Background = GlobalBrushes.AquaBackground;
                        Btn2Foreground = GlobalBrushes.White;
                        Btn2Height = rightButtonHeight;
                        Btn2Margin = new Thickness(0, 2, 0, 2);
                        Btn2IsEnabled = true;
                        Btn2FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn2Background = GlobalBrushes.White;
                        Btn2Height = leftButtonHeight;
                        Btn2Margin = new Thickness(0, 0, 0, 0);
                        Btn2Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[2]);
                        Btn2IsEnabled = false;
                        Btn2FontWeight = FontWeights.Bold;
                    }
                    Btn2Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[2]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t02 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn2Visibility = Visibility.Collapsed;
                // If an exception is thrown in any slot, the slots before it are already updated
                // and the slots after it keep their previous state until the next call.
                if (ButtonUsed(3))
                {
                    Btn3Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[3]))
                    {
                        Btn3Background = GlobalBrushes.AquaBackground;
                        Btn3Foreground = GlobalBrushes.White;
                        // All accepted slots share rightButtonHeight, so the column sum from the
                        // fit loop holds no matter which indices are used.
                        Btn3Height = rightButtonHeight;
                        Btn3Margin = new Thickness(0, 2, 0, 2);
                        Btn3IsEnabled = true;
                        Btn3FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn3Background = GlobalBrushes.White;
                        Btn3Height = leftButtonHeight;
                        Btn3Margin = new Thickness(0, 0, 0, 0);
                        Btn3Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[3]);
                        Btn3IsEnabled = false;
                        Btn3FontWeight = FontWeights.Bold;
                    }
                    Btn3Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[3]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t03 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn3Visibility = Visibility.Collapsed;
                // Slot 4 follows the same order: Visibility, kind-specific style, text, then
                // optional timing.
                if (ButtonUsed(4))
                {
                    Btn4Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[4]))
                    {
                        Btn4Background = GlobalBrushes.AquaBackground;
                        Btn4Foreground = GlobalBrushes.White;
                        Btn4Height = rightButtonHeight;
                        // The 2-unit top and bottom margin again matches the +4 per accepted entry
                        // counted before the loop.
                        Btn4Margin = new Thickness(0, 2, 0, 2);
                        Btn4IsEnabled = true;
                        Btn4FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn4Background = GlobalBrushes.White;
                        Btn4Height = leftButtonHeight;
                        Btn4Margin = new Thickness(0, 0, 0, 0);
                        Btn4Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[4]);
                        Btn4IsEnabled = false;
                        Btn4FontWeight = FontWeights.Bold;
                    }
                    Btn4Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[4]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t04 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn4Visibility = Visibility.Collapsed;
                // Index 5 is read up to three times through ActiveDisplay(): for the kind test,
                // for the foreground of rejected entries, and for the text.
                if (ButtonUsed(5))
                {
                    Btn5Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[5]))
                    {
                        Btn5Background = GlobalBrushes.AquaBackground;
                        Btn5Foreground = GlobalBrushes.White;
                        Btn5Height = rightButtonHeight;
                        Btn5Margin = new Thickness(0, 2, 0, 2);
                        Btn5IsEnabled = true;
                        Btn5FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn5Background = GlobalBrushes.White;
                        Btn5Height = leftButtonHeight;
                        Btn5Margin = new Thickness(0, 0, 0, 0);
                        // Only rejected entries query a per-entry foreground colour. Accepted
                        // entries skip this call entirely.
                        Btn5Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[5]);
                        Btn5IsEnabled = false;
                        Btn5FontWeight = FontWeights.Bold;
                    }
                    Btn5Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[5]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t05 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn5Visibility = Visibility.Collapsed;
                // Slot 6 logs with tag "06". Tags below 10 are written zero-padded by hand in the
                // format string so that all tags are two characters wide.
                if (ButtonUsed(6))
                {
                    Btn6Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[6]))
                    {
                        Btn6Background = GlobalBrushes.AquaBackground;
                        Btn6Foreground = GlobalBrushes.White;
                        Btn6Height = rightButtonHeight;
                        Btn6Margin = new Thickness(0, 2, 0, 2);
                        Btn6IsEnabled = true;
                        Btn6FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn6Background = GlobalBrushes.White;
                        Btn6Height = leftButtonHeight;
                        // A zero margin keeps rejected slots stacked without gaps, as the fit loop
                        // assumes.
                        Btn6Margin = new Thickness(0, 0, 0, 0);
                        Btn6Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[6]);
                        Btn6IsEnabled = false;
                        Btn6FontWeight = FontWeights.Bold;
                    }
                    Btn6Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[6]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t06 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn6Visibility = Visibility.Collapsed;
                // Slot 7 is styled by the same predicate as the others, so an entry's kind alone
                // decides its colours, height and whether it can be clicked.
                if (ButtonUsed(7))
                {
                    Btn7Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[7]))
                    {
                        Btn7Background = GlobalBrushes.AquaBackground;
                        Btn7Foreground = GlobalBrushes.White;
                        Btn7Height = rightButtonHeight;
                        Btn7Margin = new Thickness(0, 2, 0, 2);
                        Btn7IsEnabled = true;
                        Btn7FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn7Background = GlobalBrushes.White;
                        Btn7Height = leftButtonHeight;
                        Btn7Margin = new Thickness(0, 0, 0, 0);
                        Btn7Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[7]);
                        Btn7IsEnabled = false;
                        Btn7FontWeight = FontWeights.Bold;
                    }
                    Btn7Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[7]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        // TotalMilliseconds is a double, so these figures can carry fractional
                        // milliseconds.
                        tempReturn += string.Format("\t\t07 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn7Visibility = Visibility.Collapsed;
                // Slot 8's timing figure includes slot 7's collapsed check if slot 7 was unused,
                // because collapsed slots never reset startDT.
                if (ButtonUsed(8))
                {
                    Btn8Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[8]))
                    {
                        Btn8Background = GlobalBrushes.AquaBackground;
                        Btn8Foreground = GlobalBrushes.White;
                        Btn8Height = rightButtonHeight;
                        Btn8Margin = new Thickness(0, 2, 0, 2);
                        Btn8IsEnabled = true;
                        Btn8FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn8Background = GlobalBrushes.White;
                        Btn8Height = leftButtonHeight;
                        Btn8Margin = new Thickness(0, 0, 0, 0);
                        Btn8Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[8]);
                        Btn8IsEnabled = false;
                        Btn8FontWeight = FontWeights.Bold;
                    }
                    Btn8Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[8]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t08 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn8Visibility = Visibility.Collapsed;
                // Slot 9 is the last slot whose tag needs a leading zero. From slot 10 onward, the
                // slot number is already two digits.
                if (ButtonUsed(9))
                {
                    Btn9Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[9]))
                    {
                        Btn9Background = GlobalBrushes.AquaBackground;
                        Btn9Foreground = GlobalBrushes.White;
                        Btn9Height = rightButtonHeight;
                        Btn9Margin = new Thickness(0, 2, 0, 2);
                        Btn9IsEnabled = true;
                        Btn9FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn9Background = GlobalBrushes.White;
                        Btn9Height = leftButtonHeight;
                        Btn9Margin = new Thickness(0, 0, 0, 0);
                        Btn9Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[9]);
                        Btn9IsEnabled = false;
                        Btn9FontWeight = FontWeights.Bold;
                    }
                    Btn9Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[9]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t09 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn9Visibility = Visibility.Collapsed;
                // Slot 10 repeats the pattern with index 10 in every lookup and tag "10".
                if (ButtonUsed(10))
                {
                    Btn10Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[10]))
                    {
                        Btn10Background = GlobalBrushes.AquaBackground;
                        Btn10Foreground = GlobalBrushes.White;
                        // The fitted rightButtonHeight is applied unchanged. Per-slot heights
                        // cannot differ within one kind.
                        Btn10Height = rightButtonHeight;
                        Btn10Margin = new Thickness(0, 2, 0, 2);
                        Btn10IsEnabled = true;
                        Btn10FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn10Background = GlobalBrushes.White;
                        Btn10Height = leftButtonHeight;
                        Btn10Margin = new Thickness(0, 0, 0, 0);
                        Btn10Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[10]);
                        Btn10IsEnabled = false;
                        Btn10FontWeight = FontWeights.Bold;
                    }
                    Btn10Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[10]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t10 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn10Visibility = Visibility.Collapsed;
                // Slot 11 follows the same sequence. A failure in GetButtonText here would leave
                // this slot visible and styled but with its previous text.
                if (ButtonUsed(11))
                {
                    Btn11Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[11]))
                    {
                        Btn11Background = GlobalBrushes.AquaBackground;
                        Btn11Foreground = GlobalBrushes.White;
                        Btn11Height = rightButtonHeight;
                        Btn11Margin = new Thickness(0, 2, 0, 2);
                        Btn11IsEnabled = true;
                        Btn11FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn11Background = GlobalBrushes.White;
                        Btn11Height = leftButtonHeight;
                        // Thickness(0, 0, 0, 0) means no space on any side.
                        Btn11Margin = new Thickness(0, 0, 0, 0);
                        Btn11Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[11]);
                        Btn11IsEnabled = false;
                        Btn11FontWeight = FontWeights.Bold;
                    }
                    Btn11Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[11]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t11 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn11Visibility = Visibility.Collapsed;
                // Slot 12 is handled like the others, and its list entry is read only if
                // ButtonUsed(12) is true.
                if (ButtonUsed(12))
                {
                    Btn12Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[12]))
                    {
                        Btn12Background = GlobalBrushes.AquaBackground;
                        Btn12Foreground = GlobalBrushes.White;
                        Btn12Height = rightButtonHeight;
                        Btn12Margin = new Thickness(0, 2, 0, 2);
                        Btn12IsEnabled = true;
                        Btn12FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn12Background = GlobalBrushes.White;
                        Btn12Height = leftButtonHeight;
                        Btn12Margin = new Thickness(0, 0, 0, 0);
                        // The foreground colour is chosen per entry, so two rejected slots can
                        // differ in text colour while sharing size and weight.
                        Btn12Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[12]);
                        Btn12IsEnabled = false;
                        Btn12FontWeight = FontWeights.Bold;
                    }
                    Btn12Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[12]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t12 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn12Visibility = Visibility.Collapsed;
                // Slot 13 logs tag "13" only when visible, so the trace lists used slots in
                // ascending order.
                if (ButtonUsed(13))
                {
                    Btn13Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[13]))
                    {
                        Btn13Background = GlobalBrushes.AquaBackground;
                        Btn13Foreground = GlobalBrushes.White;
                        Btn13Height = rightButtonHeight;
                        Btn13Margin = new Thickness(0, 2, 0, 2);
                        Btn13IsEnabled = true;
                        Btn13FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn13Background = GlobalBrushes.White;
                        Btn13Height = leftButtonHeight;
                        Btn13Margin = new Thickness(0, 0, 0, 0);
                        Btn13Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[13]);
                        Btn13IsEnabled = false;
                        Btn13FontWeight = FontWeights.Bold;
                    }
                    Btn13Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[13]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t13 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn13Visibility = Visibility.Collapsed;
                // Slot 14 repeats the pattern. Its Btn14 properties are left untouched, apart from
                // Visibility, when the slot is unused.
                if (ButtonUsed(14))
                {
                    Btn14Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[14]))
                    {
                        Btn14Background = GlobalBrushes.AquaBackground;
                        Btn14Foreground = GlobalBrushes.White;
                        Btn14Height = rightButtonHeight;
                        Btn14Margin = new Thickness(0, 2, 0, 2);
                        Btn14IsEnabled = true;
                        Btn14FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn14Background = GlobalBrushes.White;
                        Btn14Height = leftButtonHeight;
                        Btn14Margin = new Thickness(0, 0, 0, 0);
                        Btn14Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[14]);
                        Btn14IsEnabled = false;
                        Btn14FontWeight = FontWeights.Bold;
                    }
                    Btn14Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[14]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t14 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn14Visibility = Visibility.Collapsed;
                // Slot 15 uses the same two heights fitted before any slot was styled. Changing a
                // height mid-way would break the 450 fit.
                if (ButtonUsed(15))
                {
                    Btn15Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[15]))
                    {
                        Btn15Background = GlobalBrushes.AquaBackground;
                        Btn15Foreground = GlobalBrushes.White;
                        Btn15Height = rightButtonHeight;
                        Btn15Margin = new Thickness(0, 2, 0, 2);
                        Btn15IsEnabled = true;
                        Btn15FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn15Background = GlobalBrushes.White;
                        Btn15Height = leftButtonHeight;
                        Btn15Margin = new Thickness(0, 0, 0, 0);
                        Btn15Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[15]);
                        Btn15IsEnabled = false;
                        Btn15FontWeight = FontWeights.Bold;
                    }
                    Btn15Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[15]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t15 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn15Visibility = Visibility.Collapsed;
                // Slot 16 follows the pattern with index 16 and tag "16".
                if (ButtonUsed(16))
                {
                    Btn16Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[16]))
                    {
                        Btn16Background = GlobalBrushes.AquaBackground;
                        Btn16Foreground = GlobalBrushes.White;
                        Btn16Height = rightButtonHeight;
                        Btn16Margin = new Thickness(0, 2, 0, 2);
                        Btn16IsEnabled = true;
                        Btn16FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn16Background = GlobalBrushes.White;
                        Btn16Height = leftButtonHeight;
                        Btn16Margin = new Thickness(0, 0, 0, 0);
                        Btn16Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[16]);
                        Btn16IsEnabled = false;
                        Btn16FontWeight = FontWeights.Bold;
                    }
                    Btn16Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[16]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t16 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn16Visibility = Visibility.Collapsed;
                // Slot 17 is styled only after slots 0 to 16, so an exception in an earlier slot
                // leaves it at its previous state.
                if (ButtonUsed(17))
                {
                    Btn17Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[17]))
                    {
                        Btn17Background = GlobalBrushes.AquaBackground;
                        Btn17Foreground = GlobalBrushes.White;
                        Btn17Height = rightButtonHeight;
                        Btn17Margin = new Thickness(0, 2, 0, 2);
                        Btn17IsEnabled = true;
                        Btn17FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn17Background = GlobalBrushes.White;
                        Btn17Height = leftButtonHeight;
                        Btn17Margin = new Thickness(0, 0, 0, 0);
                        Btn17Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[17]);
                        Btn17IsEnabled = false;
                        Btn17FontWeight = FontWeights.Bold;
                    }
                    Btn17Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[17]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t17 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn17Visibility = Visibility.Collapsed;
                // Slot 18 repeats the block with index 18 in the kind test, foreground, text and
                // tag.
                if (ButtonUsed(18))
                {
                    Btn18Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[18]))
                    {
                        Btn18Background = GlobalBrushes.AquaBackground;
                        Btn18Foreground = GlobalBrushes.White;
                        Btn18Height = rightButtonHeight;
                        Btn18Margin = new Thickness(0, 2, 0, 2);
                        Btn18IsEnabled = true;
                        Btn18FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn18Background = GlobalBrushes.White;
                        Btn18Height = leftButtonHeight;
                        Btn18Margin = new Thickness(0, 0, 0, 0);
                        Btn18Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[18]);
                        Btn18IsEnabled = false;
                        Btn18FontWeight = FontWeights.Bold;
                    }
                    Btn18Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[18]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        tempReturn += string.Format("\t\t18 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn18Visibility = Visibility.Collapsed;
                // Slot 19 is the last slot given properties here. Indices 20 to 23 were counted in
                // the fit loop but have no Btn properties in this method.
                if (ButtonUsed(19))
                {
                    Btn19Visibility = Visibility.Visible;
                    if (IsButtonType(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[19]))
                    {
                        Btn19Background = GlobalBrushes.AquaBackground;
                        Btn19Foreground = GlobalBrushes.White;
                        Btn19Height = rightButtonHeight;
                        Btn19Margin = new Thickness(0, 2, 0, 2);
                        Btn19IsEnabled = true;
                        Btn19FontWeight = FontWeights.Normal;
                    }
                    else
                    {
                        Btn19Background = GlobalBrushes.White;
                        Btn19Height = leftButtonHeight;
                        Btn19Margin = new Thickness(0, 0, 0, 0);
                        Btn19Foreground = GetLeftButtonForegroundColor(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[19]);
                        Btn19IsEnabled = false;
                        Btn19FontWeight = FontWeights.Bold;
                    }
                    Btn19Text = GetButtonText(MainControlService.DisplayDisplaysModel.ActiveDisplay().LeftDisplayButtonList[19]);
                    if (MainControlService.CurrentStatus.FTDIStatus.LogAllFunctions)
                    {
                        // The last possible trace line. No closing line is appended after the
                        // slots.
                        tempReturn += string.Format("\t\t19 {0}\r\n", (DateTime.UtcNow + CurrentStatus.UTCOffset - startDT).TotalMilliseconds);
                        startDT = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    }
                }
                else Btn19Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                // This line builds the failure record from the shifted current time and CODE_FILE.
                // It must run before the next line, which embeds LogMessage in the error text.
                LoggingService.LogMessage = string.Format("{0} : Failed  : UpdateButtons [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                // ex.ToString() includes the exception type, message and stack trace, so the error
                // entry shows where inside the long slot sequence the failure happened.
                LoggingService.ErrorMessage = string.Format("{0} : Exception : {1}.", LoggingService.LogMessage, ex.ToString());
            }
            finally
            {
                // In the finally block, the log is saved after a successful run and after a caught
                // failure alike.
                LoggingService.SaveLogFile();
            }
            // On failure, this returns whatever trace lines were appended before the exception.
            // That tells the caller which slots were reached.
            return tempReturn;
        }
    }
}
