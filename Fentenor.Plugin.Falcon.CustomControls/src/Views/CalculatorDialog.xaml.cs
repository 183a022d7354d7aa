using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fentenor.Enums;
using Fentenor.Plugin.Falcon.CustomControls.Classes;
using Fentenor.Plugin.Falcon.CustomControls.ViewModels;
using CommonServiceLocator;
using Fentenor.Languages;
using Fentenor.Units;
using System.Collections.Generic;
using System.Linq;

namespace Fentenor.Plugin.Falcon.CustomControls.Views
{
    /// <summary>
    /// Interaction logic for CalculatorDialog.xaml
    /// </summary>
    public partial class CalculatorDialog : CustomDialogBase
    {
        public CalculatorDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registers this view as the active "Mark Input Dialog". The same name is checked in
        /// ControlClickEvent and IterateTabIndexEvent, so it must match exactly.
        /// </summary>
        protected override void OnLoaded()
        {
            _configManagerService.SetActiveView("Mark Input Dialog", true, false);

            // Collects this dialog's buttons into _buttonList for the base class's navigation.
            DependencyObjectExtension.FindVisualChildren<Button>(_buttonList, this);
            // btnClose is the default target for ControlClickEvent until another button is
            // selected.
            _selectedButton = btnClose;
        }
        /// <summary>
        /// Blocks typed characters unless the last character is a digit or the text is exactly ".".
        /// A second "." is not blocked here, so text like "1.2.3" fails TryParse and clears the
        /// derived boxes. This also reads the last character of e.Text, so it assumes the
        /// composition text is not empty.
        /// </summary>
        private void DecimalInput(object sender, TextCompositionEventArgs e)
        {
            if (!char.IsDigit(e.Text, e.Text.Length - 1) && e.Text != ".")
                e.Handled = true;
        }

        /// <summary>
        /// Routes every edit to the calculation for whichever box has keyboard focus. The focused
        /// box is always the source and every other box in its group is derived from it. Assigning
        /// Text to another box wired to TextBox_TextChanged re-enters this method, and the focused
        /// box still picks the same branch. A box that is not focused never drives a conversion.
        /// </summary>
        private void UpdateConversion()
        {
            // Length goes through metres as the common base. Each source is converted to metres
            // first and every other unit is derived from that.
            if (FeetTextBox.IsFocused)
            {
                if (double.TryParse(FeetTextBox.Text, out double feet))
                {
                    double meter = feet / SLDouble.LengthMediumConversionToEnglish;

                    // Feet is the only length written with two decimals, while the rest use four.
                    // This applies in every length branch.
                    MeterTextBox.Text = meter.ToString("0.0000");
                    MileTextBox.Text = (meter / 1000 * SLDouble.LengthLongConversionToEnglish).ToString("0.0000");
                    KiloMeterTextBox.Text = (meter / 1000).ToString("0.0000");
                    CentiMeterTextBox.Text = (meter * 100).ToString("0.0000");
                    InchTextBox.Text = (meter * SLDouble.LengthShortConversionToEnglish).ToString("0.0000");

                    // Pale green marks values that were computed, and white marks the box the user
                    // typed into.
                    MileTextBox.Background = GlobalBrushes.PaleGreen;
                    FeetTextBox.Background = GlobalBrushes.White;
                    InchTextBox.Background = GlobalBrushes.PaleGreen;
                    KiloMeterTextBox.Background = GlobalBrushes.PaleGreen;
                    MeterTextBox.Background = GlobalBrushes.PaleGreen;
                    CentiMeterTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    MeterTextBox.Text = string.Empty;
                    MileTextBox.Text = string.Empty;
                    KiloMeterTextBox.Text = string.Empty;
                    CentiMeterTextBox.Text = string.Empty;
                    InchTextBox.Text = string.Empty;
                }
            }
            else if (MeterTextBox.IsFocused)
            {
                if (double.TryParse(MeterTextBox.Text, out double meter))
                {
                    FeetTextBox.Text = (meter * SLDouble.LengthMediumConversionToEnglish).ToString("0.00");
                    MileTextBox.Text = (meter / 1000 * SLDouble.LengthLongConversionToEnglish).ToString("0.0000");
                    KiloMeterTextBox.Text = (meter / 1000).ToString("0.0000");
                    CentiMeterTextBox.Text = (meter * 100).ToString("0.0000");
                    InchTextBox.Text = (meter * SLDouble.LengthShortConversionToEnglish).ToString("0.0000");

                    MileTextBox.Background = GlobalBrushes.PaleGreen;
                    FeetTextBox.Background = GlobalBrushes.PaleGreen;
                    InchTextBox.Background = GlobalBrushes.PaleGreen;
                    KiloMeterTextBox.Background = GlobalBrushes.PaleGreen;
                    MeterTextBox.Background = GlobalBrushes.White;
                    CentiMeterTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    FeetTextBox.Text = string.Empty;
                    MileTextBox.Text = string.Empty;
                    KiloMeterTextBox.Text = string.Empty;
                    CentiMeterTextBox.Text = string.Empty;
                    InchTextBox.Text = string.Empty;
                }
            }
            else if (MileTextBox.IsFocused)
            {

                if (double.TryParse(MileTextBox.Text, out double mile))
                {
                    double meter = mile / SLDouble.LengthLongConversionToEnglish * 1000;

                    MeterTextBox.Text = meter.ToString("0.0000");
                    FeetTextBox.Text = (meter * SLDouble.LengthMediumConversionToEnglish).ToString("0.00");
                    KiloMeterTextBox.Text = (meter / 1000).ToString("0.0000");
                    CentiMeterTextBox.Text = (meter * 100).ToString("0.0000");
                    InchTextBox.Text = (meter * SLDouble.LengthShortConversionToEnglish).ToString("0.0000");

                    MileTextBox.Background = GlobalBrushes.White;
                    FeetTextBox.Background = GlobalBrushes.PaleGreen;
                    InchTextBox.Background = GlobalBrushes.PaleGreen;
                    KiloMeterTextBox.Background = GlobalBrushes.PaleGreen;
                    MeterTextBox.Background = GlobalBrushes.PaleGreen;
                    CentiMeterTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    MeterTextBox.Text = string.Empty;
                    FeetTextBox.Text = string.Empty;
                    KiloMeterTextBox.Text = string.Empty;
                    CentiMeterTextBox.Text = string.Empty;
                    InchTextBox.Text = string.Empty;
                }
            }
            else if (KiloMeterTextBox.IsFocused)
            {

                if (double.TryParse(KiloMeterTextBox.Text, out double kilometer))
                {
                    double meter = kilometer * 1000;

                    MeterTextBox.Text = meter.ToString("0.0000");
                    FeetTextBox.Text = (meter * SLDouble.LengthMediumConversionToEnglish).ToString("0.00");
                    MileTextBox.Text = (meter / 1000 * SLDouble.LengthLongConversionToEnglish).ToString("0.0000");
                    CentiMeterTextBox.Text = (meter * 100).ToString("0.0000");
                    InchTextBox.Text = (meter * SLDouble.LengthShortConversionToEnglish).ToString("0.0000");

                    MileTextBox.Background = GlobalBrushes.PaleGreen;
                    FeetTextBox.Background = GlobalBrushes.PaleGreen;
                    InchTextBox.Background = GlobalBrushes.PaleGreen;
                    KiloMeterTextBox.Background = GlobalBrushes.White;
                    MeterTextBox.Background = GlobalBrushes.PaleGreen;
                    CentiMeterTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    MeterTextBox.Text = string.Empty;
                    FeetTextBox.Text = string.Empty;
                    MileTextBox.Text = string.Empty;
                    CentiMeterTextBox.Text = string.Empty;
                    InchTextBox.Text = string.Empty;
                }
            }
            else if (InchTextBox.IsFocused)
            {

                if (double.TryParse(InchTextBox.Text, out double inch))
                {
                    double meter = inch / SLDouble.LengthShortConversionToEnglish;

                    MeterTextBox.Text = meter.ToString("0.0000");
                    FeetTextBox.Text = (meter * SLDouble.LengthMediumConversionToEnglish).ToString("0.00");
                    MileTextBox.Text = (meter / 1000 * SLDouble.LengthLongConversionToEnglish).ToString("0.0000");
                    KiloMeterTextBox.Text = (meter / 1000).ToString("0.0000");
                    CentiMeterTextBox.Text = (meter * 100).ToString("0.0000");

                    MileTextBox.Background = GlobalBrushes.PaleGreen;
                    FeetTextBox.Background = GlobalBrushes.PaleGreen;
                    InchTextBox.Background = GlobalBrushes.White;
                    KiloMeterTextBox.Background = GlobalBrushes.PaleGreen;
                    MeterTextBox.Background = GlobalBrushes.PaleGreen;
                    CentiMeterTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    MeterTextBox.Text = string.Empty;
                    FeetTextBox.Text = string.Empty;
                    MileTextBox.Text = string.Empty;
                    KiloMeterTextBox.Text = string.Empty;
                    CentiMeterTextBox.Text = string.Empty;
                }
            }
            else if (CentiMeterTextBox.IsFocused)
            {

                if (double.TryParse(CentiMeterTextBox.Text, out double centimeter))
                {
                    double meter = centimeter / 100;

                    MeterTextBox.Text = meter.ToString("0.0000");
                    FeetTextBox.Text = (meter * SLDouble.LengthMediumConversionToEnglish).ToString("0.00");
                    MileTextBox.Text = (meter / 1000 * SLDouble.LengthLongConversionToEnglish).ToString("0.0000");
                    KiloMeterTextBox.Text = (meter / 1000).ToString("0.0000");
                    InchTextBox.Text = (meter * SLDouble.LengthShortConversionToEnglish).ToString("0.0000");

                    MileTextBox.Background = GlobalBrushes.PaleGreen;
                    FeetTextBox.Background = GlobalBrushes.PaleGreen;
                    InchTextBox.Background = GlobalBrushes.PaleGreen;
                    KiloMeterTextBox.Background = GlobalBrushes.PaleGreen;
                    MeterTextBox.Background = GlobalBrushes.PaleGreen;
                    CentiMeterTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    MeterTextBox.Text = string.Empty;
                    FeetTextBox.Text = string.Empty;
                    MileTextBox.Text = string.Empty;
                    KiloMeterTextBox.Text = string.Empty;
                    InchTextBox.Text = string.Empty;
                }
            }
            else if (KPHTextBox.IsFocused)
            {

                if (double.TryParse(KPHTextBox.Text, out double kph))
                {
                    // km/h to m/s is × 1000 / 3600. Example: 36 km/h → 10.00 m/s. This is the only
                    // speed shown with two decimals.
                    MPSTextBox.Text = ((kph * 1000 / 60) / 60).ToString("0.00");
                    MPHTextBox.Text = (kph * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    FPSTextBox.Text = ((kph * 1000 * SLDouble.LengthMediumConversionToEnglish / 60) / 60).ToString("0.0000");
                    KnotsTextBox.Text = (kph * SLDouble.SpeedFastConversionToNautical).ToString("0.000");

                    KPHTextBox.Background = GlobalBrushes.White;
                    MPSTextBox.Background = GlobalBrushes.PaleGreen;
                    MPHTextBox.Background = GlobalBrushes.PaleGreen;
                    FPSTextBox.Background = GlobalBrushes.PaleGreen;
                    KnotsTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    MPSTextBox.Text = string.Empty;
                    MPHTextBox.Text = string.Empty;
                    FPSTextBox.Text = string.Empty;
                    KnotsTextBox.Text = string.Empty;
                }
            }
            else if (MPSTextBox.IsFocused)
            {

                if (double.TryParse(MPSTextBox.Text, out double mps))
                {
                    // m/s to km/h: mps / 1000 × 3600 is the same as × 3.6. Example: 10 m/s → 36
                    // km/h.
                    double kph = mps / 1000 * 60 * 60;

                    KPHTextBox.Text = kph.ToString("0.0000");
                    MPHTextBox.Text = (kph * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    FPSTextBox.Text = ((kph * 1000 * SLDouble.LengthMediumConversionToEnglish / 60) / 60).ToString("0.0000");
                    KnotsTextBox.Text = (kph * SLDouble.SpeedFastConversionToNautical).ToString("0.000");

                    KPHTextBox.Background = GlobalBrushes.PaleGreen;
                    MPSTextBox.Background = GlobalBrushes.White;
                    MPHTextBox.Background = GlobalBrushes.PaleGreen;
                    FPSTextBox.Background = GlobalBrushes.PaleGreen;
                    KnotsTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    KPHTextBox.Text = string.Empty;
                    MPHTextBox.Text = string.Empty;
                    FPSTextBox.Text = string.Empty;
                    KnotsTextBox.Text = string.Empty;
                }
            }
            else if (MPHTextBox.IsFocused)
            {

                if (double.TryParse(MPHTextBox.Text, out double mph))
                {
                    double kph = mph / SLDouble.SpeedFastConversionToEnglish;

                    KPHTextBox.Text = kph.ToString("0.0000");
                    MPSTextBox.Text = ((kph * 1000 / 60) / 60).ToString("0.00");
                    FPSTextBox.Text = ((kph * 1000 * SLDouble.LengthMediumConversionToEnglish / 60) / 60).ToString("0.0000");
                    KnotsTextBox.Text = (kph * SLDouble.SpeedFastConversionToNautical).ToString("0.000");

                    KPHTextBox.Background = GlobalBrushes.PaleGreen;
                    MPSTextBox.Background = GlobalBrushes.PaleGreen;
                    MPHTextBox.Background = GlobalBrushes.White;
                    FPSTextBox.Background = GlobalBrushes.PaleGreen;
                    KnotsTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    KPHTextBox.Text = string.Empty;
                    MPSTextBox.Text = string.Empty;
                    FPSTextBox.Text = string.Empty;
                    KnotsTextBox.Text = string.Empty;
                }
            }
            else if (FPSTextBox.IsFocused)
            {

                if (double.TryParse(FPSTextBox.Text, out double fps))
                {
                    // ft/s to km/h goes through metres: fps / 3.2808 gives m/s, then × 3.6.
                    // Example: 32.8084 ft/s → 36 km/h.
                    double kph = fps / SLDouble.LengthMediumConversionToEnglish / 1000 * 60 * 60;

                    KPHTextBox.Text = kph.ToString("0.0000");
                    MPSTextBox.Text = ((kph * 1000 / 60) / 60).ToString("0.00");
                    MPHTextBox.Text = (kph * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    KnotsTextBox.Text = (kph * SLDouble.SpeedFastConversionToNautical).ToString("0.000");

                    KPHTextBox.Background = GlobalBrushes.PaleGreen;
                    MPSTextBox.Background = GlobalBrushes.PaleGreen;
                    MPHTextBox.Background = GlobalBrushes.PaleGreen;
                    FPSTextBox.Background = GlobalBrushes.White;
                    KnotsTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    KPHTextBox.Text = string.Empty;
                    MPSTextBox.Text = string.Empty;
                    MPHTextBox.Text = string.Empty;
                    KnotsTextBox.Text = string.Empty;
                }
            }
            else if (KnotsTextBox.IsFocused)
            {

                if (double.TryParse(KnotsTextBox.Text, out double knots))
                {
                    double kph = knots / SLDouble.SpeedFastConversionToNautical;

                    KPHTextBox.Text = kph.ToString("0.0000");
                    MPSTextBox.Text = ((kph * 1000 / 60) / 60).ToString("0.00");
                    MPHTextBox.Text = (kph * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    FPSTextBox.Text = ((kph * 1000 * SLDouble.LengthMediumConversionToEnglish / 60) / 60).ToString("0.0000");

                    KPHTextBox.Background = GlobalBrushes.PaleGreen;
                    MPSTextBox.Background = GlobalBrushes.PaleGreen;
                    MPHTextBox.Background = GlobalBrushes.PaleGreen;
                    FPSTextBox.Background = GlobalBrushes.PaleGreen;
                    KnotsTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    KPHTextBox.Text = string.Empty;
                    MPSTextBox.Text = string.Empty;
                    MPHTextBox.Text = string.Empty;
                    FPSTextBox.Text = string.Empty;
                }
            }

            else if (LbpAcTextBox.IsFocused)
            {

                if (double.TryParse(LbpAcTextBox.Text, out double lbpac))
                {
                    // Only this pair is linked. Rate boxes are not tied to the mass, area or flow
                    // boxes.
                    double kgpha = lbpac / 0.8921791216005627;

                    kgpHaTextBox.Text = kgpha.ToString("0.0000");

                    kgpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    LbpAcTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    kgpHaTextBox.Text = string.Empty;
                }
            }
            else if (kgpHaTextBox.IsFocused)
            {

                if (double.TryParse(kgpHaTextBox.Text, out double kgpha))
                {
                    double lbpac = kgpha * 0.8921791216005627;

                    LbpAcTextBox.Text = lbpac.ToString("0.0000");

                    kgpHaTextBox.Background = GlobalBrushes.White;
                    LbpAcTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    LbpAcTextBox.Text = string.Empty;
                }
            }
            else if (LbpMinTextBox.IsFocused)
            {

                if (double.TryParse(LbpMinTextBox.Text, out double lbpmin))
                {
                    double kgpmin = lbpmin / SLDouble.DryFlowRateConversionToEnglish;

                    kgpMinTextBox.Text = kgpmin.ToString("0.0000");

                    kgpMinTextBox.Background = GlobalBrushes.PaleGreen;
                    LbpMinTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    kgpMinTextBox.Text = string.Empty;
                }
            }
            else if (kgpMinTextBox.IsFocused)
            {

                if (double.TryParse(kgpMinTextBox.Text, out double kgpmin))
                {
                    double lbpmin = kgpmin * SLDouble.DryFlowRateConversionToEnglish;

                    LbpMinTextBox.Text = lbpmin.ToString("0.0000");

                    kgpMinTextBox.Background = GlobalBrushes.White;
                    LbpMinTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    LbpMinTextBox.Text = string.Empty;
                }
            }
            else if (GpAcTextBox.IsFocused)
            {

                if (double.TryParse(GpAcTextBox.Text, out double galac))
                {
                    // L/ha is the base for the four volume-rate boxes. The "m" boxes are the same
                    // rate × 1000. Example: 10 gal/ac → 93.5401 L/ha and 93540.1 mL/ha.
                    double lpha = galac / SLDouble.LiquidApplicationRateConversionToEnglish;

                    LpHaTextBox.Text = lpha.ToString("0.0000");
                    mLpHaTextBox.Text = (lpha * 1000).ToString("0.0000");
                    mGpAcTextBox.Text = ((lpha * SLDouble.LiquidApplicationRateConversionToEnglish) * 1000).ToString("0.0000");

                    LpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    GpAcTextBox.Background = GlobalBrushes.White;
                    mLpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    mGpAcTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    LpHaTextBox.Text = string.Empty;
                    mLpHaTextBox.Text = string.Empty;
                    mGpAcTextBox.Text = string.Empty;
                }
            }

            else if (LpHaTextBox.IsFocused)
            {

                if (double.TryParse(LpHaTextBox.Text, out double lpha))
                {
                    double galac = lpha * SLDouble.LiquidApplicationRateConversionToEnglish;

                    GpAcTextBox.Text = galac.ToString("0.0000");
                    mLpHaTextBox.Text = (lpha * 1000).ToString("0.0000");
                    mGpAcTextBox.Text = ((lpha * SLDouble.LiquidApplicationRateConversionToEnglish) * 1000).ToString("0.0000");

                    LpHaTextBox.Background = GlobalBrushes.White;
                    GpAcTextBox.Background = GlobalBrushes.PaleGreen;
                    mLpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    mGpAcTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    GpAcTextBox.Text = string.Empty;
                    mLpHaTextBox.Text = string.Empty;
                    mGpAcTextBox.Text = string.Empty;
                }
            }
            else if (mGpAcTextBox.IsFocused)
            {

                if (double.TryParse(mGpAcTextBox.Text, out double mgpac))
                {
                    // Undoes both the × 1000 and the gallon factor. Example: 10000 in mGpAc →
                    // 0.0935 L/ha shown with four decimals.
                    double lpha = (mgpac / SLDouble.LiquidApplicationRateConversionToEnglish) / 1000;

                    LpHaTextBox.Text = lpha.ToString("0.0000");
                    GpAcTextBox.Text = (lpha * SLDouble.LiquidApplicationRateConversionToEnglish).ToString("0.0000");
                    mLpHaTextBox.Text = (lpha * 1000).ToString("0.0000");

                    LpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    GpAcTextBox.Background = GlobalBrushes.PaleGreen;
                    mLpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    mGpAcTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    LpHaTextBox.Text = string.Empty;
                    GpAcTextBox.Text = string.Empty;
                    mLpHaTextBox.Text = string.Empty;
                }
            }
            else if (mLpHaTextBox.IsFocused)
            {

                if (double.TryParse(mLpHaTextBox.Text, out double mlpha))
                {
                    double lpha = mlpha / 1000;

                    LpHaTextBox.Text = lpha.ToString("0.0000");
                    GpAcTextBox.Text = (lpha * SLDouble.LiquidApplicationRateConversionToEnglish).ToString("0.0000");
                    mGpAcTextBox.Text = ((lpha * SLDouble.LiquidApplicationRateConversionToEnglish) * 1000).ToString("0.0000");

                    LpHaTextBox.Background = GlobalBrushes.PaleGreen;
                    GpAcTextBox.Background = GlobalBrushes.PaleGreen;
                    mLpHaTextBox.Background = GlobalBrushes.White;
                    mGpAcTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    LpHaTextBox.Text = string.Empty;
                    GpAcTextBox.Text = string.Empty;
                    mGpAcTextBox.Text = string.Empty;
                }
            }
            else if (GpMinTextBox.IsFocused)
            {

                if (double.TryParse(GpMinTextBox.Text, out double galmin))
                {
                    double lpmin = galmin / SLDouble.LiquidFlowRateConversionToEnglish;

                    LpMinTextBox.Text = lpmin.ToString("0.0000");

                    LpMinTextBox.Background = GlobalBrushes.PaleGreen;
                    GpMinTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    LpMinTextBox.Text = string.Empty;
                }
            }
            else if (LpMinTextBox.IsFocused)
            {

                if (double.TryParse(LpMinTextBox.Text, out double lpmin))
                {
                    double galmin = lpmin * SLDouble.LiquidFlowRateConversionToEnglish;

                    GpMinTextBox.Text = galmin.ToString("0.0000");

                    LpMinTextBox.Background = GlobalBrushes.White;
                    GpMinTextBox.Background = GlobalBrushes.PaleGreen;
                }
                else
                {
                    GpMinTextBox.Text = string.Empty;
                }
            }

            else if (FahrenheitTextBox.IsFocused)
            {

                if (double.TryParse(FahrenheitTextBox.Text, out double fahrenheit))
                {
                    // Example: 212 °F → (212 - 32) / 1.8 = 100 °C.
                    double celcius = (fahrenheit - 32) / 1.8;

                    CelciusTextBox.Text = celcius.ToString("0.0000");

                    CelciusTextBox.Background = GlobalBrushes.PaleGreen;
                    FahrenheitTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    CelciusTextBox.Text = string.Empty;
                }
            }
            else if (CelciusTextBox.IsFocused)
            {

                if (double.TryParse(CelciusTextBox.Text, out double celcius))
                {
                    double fahrenheit = (celcius * 1.8) + 32;

                    FahrenheitTextBox.Text = fahrenheit.ToString("0.0000");

                    CelciusTextBox.Background = GlobalBrushes.White;
                    FahrenheitTextBox.Background = GlobalBrushes.PaleGreen;


                }
                else
                {
                    FahrenheitTextBox.Text = string.Empty;
                }
            }
            else if (AcTextBox.IsFocused)
            {

                if (double.TryParse(AcTextBox.Text, out double ac))
                {
                    double ha = ac / SLDouble.AreaConversionToEnglish;

                    HaTextBox.Text = ha.ToString("0.0000");

                    HaTextBox.Background = GlobalBrushes.PaleGreen;
                    AcTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    HaTextBox.Text = string.Empty;
                }
            }
            else if (HaTextBox.IsFocused)
            {

                if (double.TryParse(HaTextBox.Text, out double ha))
                {
                    double ac = ha * SLDouble.AreaConversionToEnglish;

                    AcTextBox.Text = ac.ToString("0.0000");

                    HaTextBox.Background = GlobalBrushes.White;
                    AcTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    AcTextBox.Text = string.Empty;
                }
            }
            else if (LbTextBox.IsFocused)
            {

                if (double.TryParse(LbTextBox.Text, out double lb))
                {
                    double kg = lb / SLDouble.DryWeightConversionToEnglish;

                    KgTextBox.Text = kg.ToString("0.0000");

                    KgTextBox.Background = GlobalBrushes.PaleGreen;
                    LbTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    KgTextBox.Text = string.Empty;
                }
            }
            else if (KgTextBox.IsFocused)
            {

                if (double.TryParse(KgTextBox.Text, out double kg))
                {
                    double lb = kg * SLDouble.DryWeightConversionToEnglish;

                    LbTextBox.Text = lb.ToString("0.0000");

                    KgTextBox.Background = GlobalBrushes.White;
                    LbTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    LbTextBox.Text = string.Empty;
                }
            }
            else if (LbpCuftTextBox.IsFocused)
            {

                if (double.TryParse(LbpCuftTextBox.Text, out double lbpcuft))
                {
                    double kgpcum = lbpcuft / SLDouble.DryDensityConversionToEnglish; //Per cubic foot

                    KgpCuMTextBox.Text = kgpcum.ToString("0.0000");

                    KgpCuMTextBox.Background = GlobalBrushes.PaleGreen;
                    LbpCuftTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    KgpCuMTextBox.Text = string.Empty;
                }
            }
            else if (KgpCuMTextBox.IsFocused)
            {

                if (double.TryParse(KgpCuMTextBox.Text, out double kgpcum))
                {
                    double lbpcuft = kgpcum * SLDouble.DryDensityConversionToEnglish; //Per cubic foot

                    LbpCuftTextBox.Text = lbpcuft.ToString("0.0000");

                    KgpCuMTextBox.Background = GlobalBrushes.White;
                    LbpCuftTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    LbpCuftTextBox.Text = string.Empty;
                }
            }
            else if (GalTextBox.IsFocused)
            {

                if (double.TryParse(GalTextBox.Text, out double gal))
                {
                    double l = gal / SLDouble.LiquidVolumeConversionToEnglish;

                    LTextBox.Text = l.ToString("0.0000");

                    LTextBox.Background = GlobalBrushes.PaleGreen;
                    GalTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    LTextBox.Text = string.Empty;
                }
            }
            else if (LTextBox.IsFocused)
            {

                if (double.TryParse(LTextBox.Text, out double l))
                {
                    double gal = l * SLDouble.LiquidVolumeConversionToEnglish;

                    GalTextBox.Text = gal.ToString("0.0000");

                    LTextBox.Background = GlobalBrushes.White;
                    GalTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    GalTextBox.Text = string.Empty;
                }
            }
            else if (psiTextBox.IsFocused)
            {

                if (double.TryParse(psiTextBox.Text, out double psi))
                {
                    double kpa = psi / SLDouble.LiquidPressureConversionToEnglish;

                    kPaTextBox.Text = kpa.ToString("0.0000");

                    kPaTextBox.Background = GlobalBrushes.PaleGreen;
                    psiTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    kPaTextBox.Text = string.Empty;
                }
            }
            else if (kPaTextBox.IsFocused)
            {
                if (double.TryParse(kPaTextBox.Text, out double kpa))
                {
                    double psi = kpa * SLDouble.LiquidPressureConversionToEnglish;

                    psiTextBox.Text = psi.ToString("0.0000");

                    kPaTextBox.Background = GlobalBrushes.White;
                    psiTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    psiTextBox.Text = string.Empty;
                }
            }
            else if (inHgTextBox.IsFocused)
            {
                if (double.TryParse(inHgTextBox.Text, out double inhg))
                {
                    // hPa is the base for the pressure group. mbar is written the same number as
                    // hPa because the two units are equal. psi and kPa form a separate pair that
                    // is not linked to this group.
                    double hpa = inhg / SLDouble.BarometricPressureConversionToEnglish;

                    hPaTextBox.Text = hpa.ToString("0.0000");
                    mmHgTextBox.Text = (hpa * 0.7500615613).ToString("0.0000");
                    mbarTextBox.Text = hpa.ToString("0.0000");
                    AtmTextBox.Text = (hpa * 0.00098692316931).ToString("0.0000");

                    hPaTextBox.Background = GlobalBrushes.PaleGreen;
                    inHgTextBox.Background = GlobalBrushes.White;
                    mmHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mbarTextBox.Background = GlobalBrushes.PaleGreen;
                    AtmTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    hPaTextBox.Text = string.Empty;
                    mmHgTextBox.Text = string.Empty;
                    mbarTextBox.Text = string.Empty;
                    AtmTextBox.Text = string.Empty;
                }
            }
            else if (AtmTextBox.IsFocused)
            {
                if (double.TryParse(AtmTextBox.Text, out double atm))
                {

                    // Example: 1 atm → 1013.2501 hPa, which gives 29.9213 inHg and 759.9993 mmHg
                    // through the shared hPa factors.
                    double hpa = atm * 1013.2501;

                    inHgTextBox.Text = (hpa * SLDouble.BarometricPressureConversionToEnglish).ToString("0.0000");
                    hPaTextBox.Text = hpa.ToString("0.0000");
                    mmHgTextBox.Text = (hpa * 0.7500615613).ToString("0.0000");
                    mbarTextBox.Text = hpa.ToString("0.0000");

                    hPaTextBox.Background = GlobalBrushes.PaleGreen;
                    inHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mmHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mbarTextBox.Background = GlobalBrushes.PaleGreen;
                    AtmTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    hPaTextBox.Text = string.Empty;
                    mmHgTextBox.Text = string.Empty;
                    mbarTextBox.Text = string.Empty;
                    inHgTextBox.Text = string.Empty;
                }
            }
            else if (hPaTextBox.IsFocused)
            {
                if (double.TryParse(hPaTextBox.Text, out double hpa))
                {

                    inHgTextBox.Text = (hpa * SLDouble.BarometricPressureConversionToEnglish).ToString("0.0000");
                    mmHgTextBox.Text = (hpa * 0.7500615613).ToString("0.0000");
                    mbarTextBox.Text = hpa.ToString("0.0000");
                    AtmTextBox.Text = (hpa * 0.00098692316931).ToString("0.0000");

                    hPaTextBox.Background = GlobalBrushes.White;
                    inHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mmHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mbarTextBox.Background = GlobalBrushes.PaleGreen;
                    AtmTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    inHgTextBox.Text = string.Empty;
                    mmHgTextBox.Text = string.Empty;
                    mbarTextBox.Text = string.Empty;
                    AtmTextBox.Text = string.Empty;
                }
            }
            else if (mmHgTextBox.IsFocused)
            {
                if (double.TryParse(mmHgTextBox.Text, out double mmhg))
                {

                    double hpa = mmhg * 1.33322390;

                    hPaTextBox.Text = hpa.ToString("0.0000");
                    inHgTextBox.Text = (hpa * SLDouble.BarometricPressureConversionToEnglish).ToString("0.0000");
                    mbarTextBox.Text = hpa.ToString("0.0000");
                    AtmTextBox.Text = (hpa * 0.00098692316931).ToString("0.0000");

                    hPaTextBox.Background = GlobalBrushes.PaleGreen;
                    inHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mmHgTextBox.Background = GlobalBrushes.White;
                    mbarTextBox.Background = GlobalBrushes.PaleGreen;
                    AtmTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    hPaTextBox.Text = string.Empty;
                    inHgTextBox.Text = string.Empty;
                    mbarTextBox.Text = string.Empty;
                    AtmTextBox.Text = string.Empty;
                }
            }
            else if (mbarTextBox.IsFocused)
            {
                if (double.TryParse(mbarTextBox.Text, out double mbar))
                {
                    // mbar is used directly as hPa, and the other units are derived with the hPa
                    // factors.
                    hPaTextBox.Text = mbar.ToString("0.0000");
                    inHgTextBox.Text = (mbar * SLDouble.BarometricPressureConversionToEnglish).ToString("0.0000");
                    mmHgTextBox.Text = (mbar * 0.7500615613).ToString("0.0000");
                    AtmTextBox.Text = (mbar * 0.00098692316931).ToString("0.0000");

                    hPaTextBox.Background = GlobalBrushes.PaleGreen;
                    inHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mmHgTextBox.Background = GlobalBrushes.PaleGreen;
                    mbarTextBox.Background = GlobalBrushes.White;
                    AtmTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    hPaTextBox.Text = string.Empty;
                    inHgTextBox.Text = string.Empty;
                    mmHgTextBox.Text = string.Empty;
                    AtmTextBox.Text = string.Empty;
                }
            }
            else if (inlbTextBox.IsFocused)
            {

                if (double.TryParse(inlbTextBox.Text, out double inlb))
                {
                    // in·lb to N·m. Example: 88.5075 in·lb → 10.0000 N·m. The NmLbft name
                    // notwithstanding, no lb·ft box is filled here.
                    double NmLbft = inlb / SLDouble.TorqueConversionToEnglish;

                    NMTextBox.Text = NmLbft.ToString("0.0000");

                    NMTextBox.Background = GlobalBrushes.PaleGreen;
                    inlbTextBox.Background = GlobalBrushes.White;

                }
                else
                {
                    NMTextBox.Text = string.Empty;
                }
            }
            else if (NMTextBox.IsFocused)
            {

                if (double.TryParse(NMTextBox.Text, out double NmLbft))
                {
                    double inlb = NmLbft * SLDouble.TorqueConversionToEnglish;

                    inlbTextBox.Text = inlb.ToString("0.0000");

                    NMTextBox.Background = GlobalBrushes.White;
                    inlbTextBox.Background = GlobalBrushes.PaleGreen;

                }
                else
                {
                    inlbTextBox.Text = string.Empty;
                }
            }

            else if (SwathWidthInputLiquidTextBox.IsFocused)
            {
                CalculateLiquidFlow();
            }
            else if (SpeedInputLiquidTextBox.IsFocused)
            {
                CalculateLiquidFlow();
            }
            else if (ApplicationRateInputLiquidTextBox.IsFocused)
            {
                CalculateLiquidFlow();
            }
            else if (FlowRateInputLiquidTextBox.IsFocused)
            {
                CalculateLiquidFlow();
            }

            else if (SwathWidthInputDryTextBox.IsFocused)
            {
                CalculateDryFlow();
            }
            else if (SpeedInputDryTextBox.IsFocused)
            {
                CalculateDryFlow();
            }
            else if (ApplicationRateInputDryTextBox.IsFocused)
            {
                CalculateDryFlow();
            }
            else if (FlowRateInputDryTextBox.IsFocused)
            {
                CalculateDryFlow();
            }

            else if (CurrentCalFactorTextBox.IsFocused)
            {
                CalculateCalFactor();
            }
            else if (MeasuredLiquidVolumeTextBox.IsFocused)
            {
                CalculateCalFactor();
            }
            else if (ActualLiquidVolumeTextBox.IsFocused)
            {
                CalculateCalFactor();
            }

            else if (SizingSwathWidthInputTextBox.IsFocused)
            {
                CalculateValveMeterSize();
            }
            else if (SizingSpeedInputTextBox.IsFocused)
            {
                CalculateValveMeterSize();
            }
            else if (MinSizingApplicationRateInputTextBox.IsFocused)
            {
                CalculateValveMeterSize();
            }
            else if (MaxSizingApplicationRateInputTextBox.IsFocused)
            {
                CalculateValveMeterSize();
            }

            else if (SwathWidthCalculateAreaInputTextBox.IsFocused)
            {
                CalculateArea();
            }
            else if (SpeedCalculateAreaInputTextBox.IsFocused)
            {
                CalculateArea();
            }
            else if (TimeCalculateAreaInputTextBox.IsFocused)
            {
                CalculateArea();
            }
            else if (AreaCalculateAreaInputTextBox.IsFocused)
            {
                CalculateArea();
            }
        }

        private void CalculateValveMeterSize()
        {
            // All four sizing inputs must parse. If any one is empty or not a number, both flow
            // outputs and the size message are blanked, instead of keeping results from earlier
            // input.
            if (double.TryParse(SizingSwathWidthInputTextBox.Text, out double swatFinh) &&
                double.TryParse(SizingSpeedInputTextBox.Text, out double speed) &&
                double.TryParse(MinSizingApplicationRateInputTextBox.Text, out double minRate) &&
                double.TryParse(MaxSizingApplicationRateInputTextBox.Text, out double maxRate))
            {
                // Despite the Ft, Mph and Lac suffixes, after the conversions below these locals
                // hold metres, km/h and L/ha. The flow formula relies on exactly those units.
                double swathWidthFt = swatFinh;
                double speedMph = speed;
                double minRateLac = minRate;
                double maxRateLac = maxRate;

                // Convert swath width (ModelUnits: m, InputUnits in ft)
                if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SizingSwathWidthUnitsTextBox.Text) == 0)//ft
                {
                    swathWidthFt = swatFinh / SLDouble.LengthMediumConversionToEnglish;
                }

                // Convert speed (ModelUnits: km/h, InputUnits: mph or knots)
                if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SizingSpeedUnitsTextBox.Text) == 0)//mph
                {
                    speedMph = speed / SLDouble.SpeedFastConversionToEnglish;
                }
                else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SizingSpeedUnitsTextBox.Text) == 0)//knot
                {
                    speedMph = speed / SLDouble.SpeedFastConversionToNautical;
                }

                // Convert minimum application rate (ModelUnits: l/ha, InputUnits: gal/ac)
                if (string.Compare(TranslationSource.Instance["Global_Unit_galsac"], MinSizingApplicationRateUnitsTextBox.Text) == 0)//galsac
                {
                    minRateLac = minRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                }

                // Calculate minimum flow rate (l/min)
                double minFlowGpm = (minRateLac * speedMph * swathWidthFt) / 600;

                // Convert maximum application rate (ModelUnits: l/ha, InputUnits: gal/ac)
                if (string.Compare(TranslationSource.Instance["Global_Unit_galsac"], MaxSizingApplicationRateUnitsTextBox.Text) == 0)//galsac
                {
                    maxRateLac = maxRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                }

                // Calculate maximum flow rate (l/min)
                double maxFlowGpm = (maxRateLac * speedMph * swathWidthFt) / 600;

                // Set output fields
                if (string.Compare(TranslationSource.Instance["Global_Unit_galsmin"], MinSizingFlowRateUnitsTextBox.Text) == 0)//galsmin
                {
                    MinSizingFlowRateOutputTextBox.Text = (minFlowGpm * SLDouble.LiquidFlowRateConversionToEnglish).ToString("0.0000");
                }
                else
                {
                    MinSizingFlowRateOutputTextBox.Text = minFlowGpm.ToString("0.0000");
                }

                if (string.Compare(TranslationSource.Instance["Global_Unit_galsmin"], MaxSizingFlowRateUnitsTextBox.Text) == 0)//galsmin
                {
                    MaxSizingFlowRateOutputTextBox.Text = (maxFlowGpm * SLDouble.LiquidFlowRateConversionToEnglish).ToString("0.0000");
                }
                else
                {
                    MaxSizingFlowRateOutputTextBox.Text = maxFlowGpm.ToString("0.0000");
                }


                // Each size qualifies on its own, so the list can hold anywhere from zero to six
                // entries. The output formatting below names at most three of them.
                List<SizeRange> sizeIntercepts = new List<SizeRange>();

                // Check each condition and add to the list if it matches
                if (minFlowGpm >= 227.12470703840808 && maxFlowGpm <= 2271.2470703840804 && maxFlowGpm > minFlowGpm)
                {
                    // Each divisor is the upper bound minus the lower bound of the same window, so
                    // the result runs from 0 to 1. Example: minimum 300 and maximum 1500 give
                    // (1500 - 300) / 2044.12 = 0.587 for the 3" size.
                    double range = (maxFlowGpm - minFlowGpm) / (2044.1223633456723); // Fraction of full-scale range used
                    sizeIntercepts.Add(new SizeRange("3\"", range));
                }
                if (minFlowGpm >= 113.56235351920404 && maxFlowGpm <= 1135.6235351920402 && maxFlowGpm > minFlowGpm)
                {
                    double range = (maxFlowGpm - minFlowGpm) / (1022.0611816728361); // Fraction of full-scale range used
                    sizeIntercepts.Add(new SizeRange("2\"", range));
                }
                if (minFlowGpm >= 56.78117675960202 && maxFlowGpm <= 681.3741211152242 && maxFlowGpm > minFlowGpm)
                {
                    double range = (maxFlowGpm - minFlowGpm) / (624.5929443556222); // Fraction of full-scale range used
                    sizeIntercepts.Add(new SizeRange("1.5\"", range));
                }
                if (minFlowGpm >= 18.92705891986734 && maxFlowGpm <= 189.27058919867338 && maxFlowGpm > minFlowGpm)
                {
                    double range = (maxFlowGpm - minFlowGpm) / (170.34353027880604); // Fraction of full-scale range used
                    sizeIntercepts.Add(new SizeRange("1\"", range));
                }
                if (minFlowGpm >= 7.570823567946936 && maxFlowGpm <= 56.78117675960202 && maxFlowGpm > minFlowGpm)
                {
                    double range = (maxFlowGpm - minFlowGpm) / (49.21035319165508); // Fraction of full-scale range used
                    sizeIntercepts.Add(new SizeRange("3/4\"", range));
                }
                if (minFlowGpm >= 2.839058837980101 && maxFlowGpm <= 28.39058837980101 && maxFlowGpm > minFlowGpm)
                {
                    double range = (maxFlowGpm - minFlowGpm) / (25.55152954182091); // Fraction of full-scale range used
                    sizeIntercepts.Add(new SizeRange("1/2\"", range));
                }

                // Output the results
                string out2String = "";
                List<SizeRange> orderedList = SortSizeRangesByRangeDescending(sizeIntercepts);
                // More than three matching sizes still take this branch's layout only when the
                // count is exactly three. With four or more the else branch runs and the no-match
                // text is shown, even though sizes did qualify.
                if (orderedList.Count == 3)
                {
                    // {3} is the translated "preferred" suffix attached to the first,
                    // largest-fraction size. The order of the format arguments has to stay in step
                    // with the placeholder numbers.
                    out2String = string.Format("{0}{3}, {1}, & {2}", orderedList[0].ToString(), orderedList[1].ToString(), orderedList[2].ToString(), TranslationSource.Instance["Calculator_Text_preferred"]);
                }
                else if (orderedList.Count == 2)
                {
                    out2String = string.Format("{0}{2} & {1}", orderedList[0].ToString(), orderedList[1].ToString(), TranslationSource.Instance["Calculator_Text_preferred"]);
                }
                else if (orderedList.Count == 1)
                {
                    // The translated text must contain a {0} placeholder to receive the single
                    // size.
                    out2String = string.Format(TranslationSource.Instance["Calculator_Message_OnlyX"], orderedList[0].ToString());
                }
                else
                {
                    out2String = TranslationSource.Instance["Calculator_Message_NoSizeMatches"];
                }
                SizingOutputTextBox.Text = out2String;

            }
            else
            {
                MinSizingFlowRateOutputTextBox.Text = "";
                MaxSizingFlowRateOutputTextBox.Text = "";
                SizingOutputTextBox.Text = "";
            }
        }

        /// <summary>
        /// Sorts largest first, so the size that uses the most of its full-scale span comes first
        /// in the message and gets the "preferred" label. OrderByDescending is a stable sort, so
        /// sizes with equal fractions keep the order they were added in: 3", 2", 1.5", 1", 3/4",
        /// 1/2".
        /// </summary>
        static List<SizeRange> SortSizeRangesByRangeDescending(List<SizeRange> sizeRanges)
        {
            // Use LINQ to order the list by Range in descending order (largest to smallest)
            return sizeRanges.OrderByDescending(sr => sr.Range).ToList();
        }

        private void CalculateCalFactor()
        {
            // Nothing is updated unless all three fields parse. The previous adjusted factor stays
            // on screen while any field is incomplete.
            if ((double.TryParse(CurrentCalFactorTextBox.Text, out double currentCalFactor)) &&
                (double.TryParse(MeasuredLiquidVolumeTextBox.Text, out double measuredLiquidVolume)) &&
                (double.TryParse(ActualLiquidVolumeTextBox.Text, out double actualLiquidVolume)))
            {
                // The new factor scales the current one by measured over actual volume. Example:
                // factor 100, meter showed 105 L, tank actually gave 100 L → 105 / 100 × 100 =
                // 105.0000. An actual volume of 0 does not throw; double division gives Infinity
                // or NaN, and that text is shown and handed to the view model.
                double AdjustedCalFactor = (measuredLiquidVolume / actualLiquidVolume) * currentCalFactor;

                AdjustedCalFactorTextBlock.Text = AdjustedCalFactor.ToString("0.0000");

                // The result is pushed to the view model only when the DataContext is a
                // CalculatorDialogViewModel. Otherwise the value is just displayed.
                CalculatorDialogViewModel model = this.DataContext as CalculatorDialogViewModel;
                if (model != null)
                {
                    // The value is set before the notification, so a handler of
                    // OnCalFactorCalculated sees the new factor.
                    model.AdjustedCalFactor = AdjustedCalFactor;
                    model.OnCalFactorCalculated();
                }
            }
        }

        /// <summary>
        /// Solves for whichever one of the four liquid quantities has its output TextBlock visible.
        /// The check order is swath, speed, rate, flow, so if several outputs were visible only the
        /// first is solved. If none is visible nothing happens.
        /// </summary>
        private void CalculateLiquidFlow()
        {
            if (SwathWidthOutputLiquidTextBox.Visibility == Visibility.Visible)
            {
                double swathWidth;
                // The solved quantity's own input box is not read. The other three must all parse,
                // or the previous output text is left unchanged.
                if ((double.TryParse(SpeedInputLiquidTextBox.Text, out double speed)) && (double.TryParse(ApplicationRateInputLiquidTextBox.Text, out double applicationRate)) && (double.TryParse(FlowRateInputLiquidTextBox.Text, out double flowRate)))
                {
                    double speedFinal = speed;
                    double applicationRateFinal = applicationRate;
                    double flowRateFinal = flowRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsLiquidTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsLiquidTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }

                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsac"], ApplicationRateUnitsLiquidTextBox.Text) == 0)//galsac
                    {
                        applicationRateFinal = applicationRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsmin"], FlowRateUnitsLiquidTextBox.Text) == 0)//galsmin
                    {
                        flowRateFinal = flowRate / SLDouble.LiquidFlowRateConversionToEnglish;
                    }

                    // Rearranged from flow = rate × speed × width / 600, giving metres. Example:
                    // 333.33 L/min, 50 L/ha, 200 km/h → 333.33 / 50 / 200 × 600 = 20 m. A zero
                    // rate or speed yields Infinity rather than an exception.
                    swathWidth = (flowRateFinal / applicationRateFinal / speedFinal) * 600;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsLiquidTextBox.Text) == 0)//ft
                    {
                        SwathWidthOutputLiquidTextBox.Text = (swathWidth * SLDouble.LengthMediumConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        SwathWidthOutputLiquidTextBox.Text = swathWidth.ToString("0.0000");
                    }
                }
            }
            else if (SpeedOutputLiquidTextBox.Visibility == Visibility.Visible)
            {

                double speed;
                if ((double.TryParse(SwathWidthInputLiquidTextBox.Text, out double swathWidth)) && (double.TryParse(ApplicationRateInputLiquidTextBox.Text, out double applicationRate)) && (double.TryParse(FlowRateInputLiquidTextBox.Text, out double flowRate)))
                {
                    double swathWidthFinal = swathWidth;
                    double applicationRateFinal = applicationRate;
                    double flowRateFinal = flowRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsLiquidTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsac"], ApplicationRateUnitsLiquidTextBox.Text) == 0)//galsac
                    {
                        applicationRateFinal = applicationRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsmin"], FlowRateUnitsLiquidTextBox.Text) == 0)//galsmin
                    {
                        flowRateFinal = flowRate / SLDouble.LiquidFlowRateConversionToEnglish;
                    }

                    // Gives km/h. Example: 333.33 L/min, 50 L/ha, 20 m → 200 km/h.
                    speed = ((flowRateFinal / applicationRateFinal) / swathWidthFinal) * 600;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsLiquidTextBox.Text) == 0)//mph
                    {
                        SpeedOutputLiquidTextBox.Text = (speed * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsLiquidTextBox.Text) == 0)//knot
                    {
                        SpeedOutputLiquidTextBox.Text = (speed * SLDouble.SpeedFastConversionToNautical).ToString("0.0000");
                    }
                    else
                    {
                        SpeedOutputLiquidTextBox.Text = speed.ToString("0.0000");
                    }
                }
            }
            else if (ApplicationRateOutputLiquidTextBox.Visibility == Visibility.Visible)
            {
                double applicationRate;
                if ((double.TryParse(SwathWidthInputLiquidTextBox.Text, out double swathWidth)) && (double.TryParse(SpeedInputLiquidTextBox.Text, out double speed)) && (double.TryParse(FlowRateInputLiquidTextBox.Text, out double flowRate)))
                {
                    double swathWidthFinal = swathWidth;
                    double speedFinal = speed;
                    double flowRateFinal = flowRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsLiquidTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsLiquidTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsLiquidTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsmin"], FlowRateUnitsLiquidTextBox.Text) == 0)//galsmin
                    {
                        flowRateFinal = flowRate / SLDouble.LiquidFlowRateConversionToEnglish;
                    }

                    // Gives L/ha. Example: 333.33 L/min, 200 km/h, 20 m → 50 L/ha.
                    applicationRate = ((flowRateFinal / speedFinal) / swathWidthFinal) * 600;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsac"], ApplicationRateUnitsLiquidTextBox.Text) == 0)//galsac
                    {
                        ApplicationRateOutputLiquidTextBox.Text = (applicationRate * SLDouble.LiquidApplicationRateConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        ApplicationRateOutputLiquidTextBox.Text = applicationRate.ToString("0.0000");
                    }
                }
            }
            else if (FlowRateOutputLiquidTextBox.Visibility == Visibility.Visible)
            {

                double flowRate;
                if ((double.TryParse(SwathWidthInputLiquidTextBox.Text, out double swathWidth)) && (double.TryParse(SpeedInputLiquidTextBox.Text, out double speed)) && (double.TryParse(ApplicationRateInputLiquidTextBox.Text, out double applicationRate)))
                {
                    double swathWidthFinal = swathWidth;
                    double speedFinal = speed;
                    double applicationRateFinal = applicationRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsLiquidTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsLiquidTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsLiquidTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsac"], ApplicationRateUnitsLiquidTextBox.Text) == 0)//galsac
                    {
                        applicationRateFinal = applicationRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                    }

                    // Gives L/min. Example: 50 L/ha, 200 km/h, 20 m → 333.33 L/min.
                    flowRate = (((applicationRateFinal * speedFinal) * swathWidthFinal) / 600);

                    if (string.Compare(TranslationSource.Instance["Global_Unit_galsmin"], FlowRateUnitsLiquidTextBox.Text) == 0)//galsmin
                    {
                        FlowRateOutputLiquidTextBox.Text = (flowRate * SLDouble.LiquidFlowRateConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        FlowRateOutputLiquidTextBox.Text = flowRate.ToString("0.0000");
                    }
                }
            }
        }

        /// <summary>
        /// Same solve-for-the-visible-output scheme as the liquid tab, in kg/ha and kg/min. The
        /// factor 600 is unchanged because only the mass unit differs from litres.
        /// </summary>
        private void CalculateDryFlow()
        {
            if (SwathWidthOutputDryTextBox.Visibility == Visibility.Visible)
            {
                double swathWidth;
                if ((double.TryParse(SpeedInputDryTextBox.Text, out double speed)) && (double.TryParse(ApplicationRateInputDryTextBox.Text, out double applicationRate)) && (double.TryParse(FlowRateInputDryTextBox.Text, out double flowRate)))
                {
                    double speedFinal = speed;
                    double applicationRateFinal = applicationRate;
                    double flowRateFinal = flowRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsDryTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsDryTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }

                    // Dry rate and flow units are matched against fixed English labels, not
                    // translated resources. A label translated to anything other than exactly
                    // "lb/ac" or "lb/min" is treated as metric.
                    if (string.Compare("lb/ac", ApplicationRateUnitsDryTextBox.Text) == 0)
                    {
                        applicationRateFinal = applicationRate / 0.8921791216005627;
                    }
                    if (string.Compare("lb/min", FlowRateUnitsDryTextBox.Text) == 0)
                    {
                        flowRateFinal = flowRate / SLDouble.DryFlowRateConversionToEnglish;
                    }

                    // Gives metres. Example: 100 kg/min, 50 kg/ha, 200 km/h → 100 / 50 / 200 × 600
                    // = 6 m.
                    swathWidth = (flowRateFinal / applicationRateFinal / speedFinal) * 600;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsDryTextBox.Text) == 0)//ft
                    {
                        SwathWidthOutputDryTextBox.Text = (swathWidth * SLDouble.LengthMediumConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        SwathWidthOutputDryTextBox.Text = swathWidth.ToString("0.0000");
                    }
                }
            }
            else if (SpeedOutputDryTextBox.Visibility == Visibility.Visible)
            {

                double speed;
                if ((double.TryParse(SwathWidthInputDryTextBox.Text, out double swathWidth)) && (double.TryParse(ApplicationRateInputDryTextBox.Text, out double applicationRate)) && (double.TryParse(FlowRateInputDryTextBox.Text, out double flowRate)))
                {
                    double swathWidthFinal = swathWidth;
                    double applicationRateFinal = applicationRate;
                    double flowRateFinal = flowRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsDryTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare("lb/ac", ApplicationRateUnitsDryTextBox.Text) == 0)
                    {
                        applicationRateFinal = applicationRate / 0.8921791216005627;
                    }
                    if (string.Compare("lb/min", FlowRateUnitsDryTextBox.Text) == 0)
                    {
                        flowRateFinal = flowRate / SLDouble.DryFlowRateConversionToEnglish;
                    }

                    speed = ((flowRateFinal / applicationRateFinal) / swathWidthFinal) * 600;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsDryTextBox.Text) == 0)//mph
                    {
                        SpeedOutputDryTextBox.Text = (speed * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsDryTextBox.Text) == 0)//knot
                    {
                        SpeedOutputDryTextBox.Text = (speed * SLDouble.SpeedFastConversionToNautical).ToString("0.0000");
                    }
                    else
                    {
                        SpeedOutputDryTextBox.Text = speed.ToString("0.0000");
                    }
                }
            }
            else if (ApplicationRateOutputDryTextBox.Visibility == Visibility.Visible)
            {
                double applicationRate;
                if ((double.TryParse(SwathWidthInputDryTextBox.Text, out double swathWidth)) && (double.TryParse(SpeedInputDryTextBox.Text, out double speed)) && (double.TryParse(FlowRateInputDryTextBox.Text, out double flowRate)))
                {
                    double swathWidthFinal = swathWidth;
                    double speedFinal = speed;
                    double flowRateFinal = flowRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsDryTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsDryTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsDryTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }
                    if (string.Compare("lb/min", FlowRateUnitsDryTextBox.Text) == 0)
                    {
                        flowRateFinal = flowRate / SLDouble.DryFlowRateConversionToEnglish;
                    }

                    applicationRate = ((flowRateFinal / speedFinal) / swathWidthFinal) * 600;

                    if (string.Compare("lb/ac", ApplicationRateUnitsDryTextBox.Text) == 0)
                    {
                        ApplicationRateOutputDryTextBox.Text = (applicationRate * 0.8921791216005627).ToString("0.0000");
                    }
                    else
                    {
                        ApplicationRateOutputDryTextBox.Text = applicationRate.ToString("0.0000");
                    }
                }
            }
            else if (FlowRateOutputDryTextBox.Visibility == Visibility.Visible)
            {

                double flowRate;
                if ((double.TryParse(SwathWidthInputDryTextBox.Text, out double swathWidth)) && (double.TryParse(SpeedInputDryTextBox.Text, out double speed)) && (double.TryParse(ApplicationRateInputDryTextBox.Text, out double applicationRate)))
                {
                    double swathWidthFinal = swathWidth;
                    double speedFinal = speed;
                    double applicationRateFinal = applicationRate;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthUnitsDryTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedUnitsDryTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedUnitsDryTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }
                    if (string.Compare("lb/ac", ApplicationRateUnitsDryTextBox.Text) == 0)
                    {
                        applicationRateFinal = applicationRate / 0.8921791216005627;
                    }

                    // Gives kg/min. Example: 50 kg/ha, 200 km/h, 6 m → 50 × 200 × 6 / 600 = 100
                    // kg/min.
                    flowRate = (((applicationRateFinal * speedFinal) * swathWidthFinal) / 600);

                    if (string.Compare("lb/min", FlowRateUnitsDryTextBox.Text) == 0)
                    {
                        FlowRateOutputDryTextBox.Text = (flowRate * SLDouble.DryFlowRateConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        FlowRateOutputDryTextBox.Text = flowRate.ToString("0.0000");
                    }
                }
            }
        }

        /// <summary>
        /// Solves whichever of swath, speed, time or area has its output visible, checked in that
        /// order. Time is in seconds throughout, since 36000 = 3600 s/h × 10000 m²/ha / 1000 m/km.
        /// </summary>
        private void CalculateArea()
        {
            if (SwathWidthCalculateAreaOutputTextBox.Visibility == Visibility.Visible)
            {
                double swathWidth;
                if ((double.TryParse(SpeedCalculateAreaInputTextBox.Text, out double speed)) && (double.TryParse(TimeCalculateAreaInputTextBox.Text, out double time)) && (double.TryParse(AreaCalculateAreaInputTextBox.Text, out double area)))
                {
                    double speedFinal = speed;
                    double timeFinal = time;
                    double areaFinal = area;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }

                    // The area unit is matched against the literal "Ac". Any other label is
                    // treated as hectares.
                    if (string.Compare("Ac", AreaCalculateAreaUnitsTextBox.Text) == 0)
                    {
                        areaFinal = area / SLDouble.AreaConversionToEnglish;
                    }

                    // Gives metres. Example: 6.6667 ha, 200 km/h, 60 s → 6.6667 / 200 / 60 × 36000
                    // = 20 m.
                    swathWidth = (areaFinal / speedFinal / timeFinal) * 36000;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthCalculateAreaUnitsTextBox.Text) == 0)//ft
                    {
                        SwathWidthCalculateAreaOutputTextBox.Text = (swathWidth * SLDouble.LengthMediumConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        SwathWidthCalculateAreaOutputTextBox.Text = swathWidth.ToString("0.0000");
                    }
                }
            }
            else if (SpeedCalculateAreaOutputTextBox.Visibility == Visibility.Visible)
            {

                double speed;
                if ((double.TryParse(SwathWidthCalculateAreaInputTextBox.Text, out double swathWidth)) && (double.TryParse(TimeCalculateAreaInputTextBox.Text, out double time)) && (double.TryParse(AreaCalculateAreaInputTextBox.Text, out double area)))
                {
                    double swathWidthFinal = swathWidth;
                    double timeFinal = time;
                    double areaFinal = area;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthCalculateAreaUnitsTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare("Ac", AreaCalculateAreaUnitsTextBox.Text) == 0)
                    {
                        areaFinal = area / SLDouble.AreaConversionToEnglish;
                    }

                    // Gives km/h. Example: 6.6667 ha, 20 m, 60 s → 200 km/h.
                    speed = (areaFinal / swathWidthFinal / timeFinal) * 36000;

                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//mph
                    {
                        SpeedCalculateAreaOutputTextBox.Text = (speed * SLDouble.SpeedFastConversionToEnglish).ToString("0.0000");
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//knot
                    {
                        SpeedCalculateAreaOutputTextBox.Text = (speed * SLDouble.SpeedFastConversionToNautical).ToString("0.0000");
                    }
                    else
                    {
                        SpeedCalculateAreaOutputTextBox.Text = speed.ToString("0.0000");
                    }
                }
            }
            else if (TimeCalculateAreaOutputTextBox.Visibility == Visibility.Visible)
            {
                double time;
                if ((double.TryParse(SwathWidthCalculateAreaInputTextBox.Text, out double swathWidth)) && (double.TryParse(SpeedCalculateAreaInputTextBox.Text, out double speed)) && (double.TryParse(AreaCalculateAreaInputTextBox.Text, out double area)))
                {
                    double swathWidthFinal = swathWidth;
                    double speedFinal = speed;
                    double areaFinal = area;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthCalculateAreaUnitsTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }
                    if (string.Compare("Ac", AreaCalculateAreaUnitsTextBox.Text) == 0)
                    {
                        areaFinal = area / SLDouble.AreaConversionToEnglish;
                    }

                    // Gives seconds, with no unit conversion on output. Example: 6.6667 ha, 200
                    // km/h, 20 m → 60 s.
                    time = (areaFinal / speedFinal / swathWidthFinal) * 36000;

                    TimeCalculateAreaOutputTextBox.Text = time.ToString("0.0000");
                }
            }
            else if (AreaCalculateAreaOutputTextBox.Visibility == Visibility.Visible)
            {

                double area;
                if ((double.TryParse(SwathWidthCalculateAreaInputTextBox.Text, out double swathWidth)) && (double.TryParse(SpeedCalculateAreaInputTextBox.Text, out double speed)) && (double.TryParse(TimeCalculateAreaInputTextBox.Text, out double time)))
                {
                    double swathWidthFinal = swathWidth;
                    double speedFinal = speed;
                    double timeFinal = time;

                    //Convert to Metric
                    if (string.Compare(TranslationSource.Instance["Global_Unit_ft"], SwathWidthCalculateAreaUnitsTextBox.Text) == 0)//ft
                    {
                        swathWidthFinal = swathWidth / SLDouble.LengthMediumConversionToEnglish;
                    }
                    if (string.Compare(TranslationSource.Instance["Global_Unit_mph"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//mph
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToEnglish;
                    }
                    else if (string.Compare(TranslationSource.Instance["Global_Unit_knot"], SpeedCalculateAreaUnitsTextBox.Text) == 0)//knot
                    {
                        speedFinal = speed / SLDouble.SpeedFastConversionToNautical;
                    }

                    // Gives hectares. Example: 20 m × 200 km/h × 60 s / 36000 = 6.6667 ha.
                    area = (swathWidthFinal * speedFinal * timeFinal) / 36000;

                    if (string.Compare("Ac", AreaCalculateAreaUnitsTextBox.Text) == 0)
                    {
                        AreaCalculateAreaOutputTextBox.Text = (area * SLDouble.AreaConversionToEnglish).ToString("0.0000");
                    }
                    else
                    {
                        AreaCalculateAreaOutputTextBox.Text = area.ToString("0.0000");
                    }
                }
            }
        }
        /// <summary>
        /// One candidate valve or meter size together with how much of that size's full-scale range
        /// the requested min to max flow covers.
        /// </summary>
        private class SizeRange
        {
            public string Size;       // Component size in inches
            /// <summary>
            /// The share of the size's full span that lies between the minimum and maximum flow. It
            /// is only used as the sort key.
            /// </summary>
            public double Range;   // Fraction of the full-scale range used

            public SizeRange(string pSize, double pRange)
            {
                Size = pSize;
                Range = pRange;
            }

            /// <summary>
            /// This is not an override of object.ToString, so it only applies when called through a
            /// SizeRange reference. The format calls in CalculateValveMeterSize call it explicitly
            /// for that reason. If a SizeRange is passed straight as a format argument, it is boxed
            /// to object and the type name is printed instead of the size.
            /// </summary>
            public string ToString()
            {
                return string.Format("{0}", Size);
            }
        }
        /// <summary>
        /// Only the conversion tab's boxes are reset to white, whichever box got focus. Some boxes
        /// on other tabs also use this handler.
        /// </summary>
        private void TextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            if (sender is TextBox textBox)
            {
                MileTextBox.Background = GlobalBrushes.White;
                FeetTextBox.Background = GlobalBrushes.White;
                InchTextBox.Background = GlobalBrushes.White;
                KiloMeterTextBox.Background = GlobalBrushes.White;
                MeterTextBox.Background = GlobalBrushes.White;
                CentiMeterTextBox.Background = GlobalBrushes.White;
                MPHTextBox.Background = GlobalBrushes.White;
                FPSTextBox.Background = GlobalBrushes.White;
                KPHTextBox.Background = GlobalBrushes.White;
                MPSTextBox.Background = GlobalBrushes.White;
                KnotsTextBox.Background = GlobalBrushes.White;
                LbpAcTextBox.Background = GlobalBrushes.White;
                kgpHaTextBox.Background = GlobalBrushes.White;
                LbpMinTextBox.Background = GlobalBrushes.White;
                kgpMinTextBox.Background = GlobalBrushes.White;
                GpAcTextBox.Background = GlobalBrushes.White;
                LpHaTextBox.Background = GlobalBrushes.White;
                mGpAcTextBox.Background = GlobalBrushes.White;
                mLpHaTextBox.Background = GlobalBrushes.White;
                GpMinTextBox.Background = GlobalBrushes.White;
                LpMinTextBox.Background = GlobalBrushes.White;
                FahrenheitTextBox.Background = GlobalBrushes.White;
                CelciusTextBox.Background = GlobalBrushes.White;
                AcTextBox.Background = GlobalBrushes.White;
                HaTextBox.Background = GlobalBrushes.White;
                LbTextBox.Background = GlobalBrushes.White;
                KgTextBox.Background = GlobalBrushes.White;
                LbpCuftTextBox.Background = GlobalBrushes.White;
                KgpCuMTextBox.Background = GlobalBrushes.White;
                GalTextBox.Background = GlobalBrushes.White;
                LTextBox.Background = GlobalBrushes.White;
                psiTextBox.Background = GlobalBrushes.White;
                kPaTextBox.Background = GlobalBrushes.White;
                inlbTextBox.Background = GlobalBrushes.White;
                NMTextBox.Background = GlobalBrushes.White;
                inHgTextBox.Background = GlobalBrushes.White;
                AtmTextBox.Background = GlobalBrushes.White;
                hPaTextBox.Background = GlobalBrushes.White;
                mmHgTextBox.Background = GlobalBrushes.White;
                mbarTextBox.Background = GlobalBrushes.White;

                // Clearing raises TextChanged with empty text while this box is focused. The parse
                // then fails and the linked boxes in its group are emptied, so every focus starts
                // from a blank pair.
                textBox.Clear();
            }
        }
        /// <summary>
        /// The tab calculators use this no-op handler so that focusing a box keeps its entry.
        /// Otherwise the other inputs the solve depends on would be lost.
        /// </summary>
        private void TextBox_GotFocusNoClear(object sender, RoutedEventArgs e)
        {
        }
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateConversion();
        }
        /// <summary>
        /// The activity flag is read but nothing else happens, so tab-index steps have no effect in
        /// this dialog.
        /// </summary>
        protected override void IterateTabIndexEvent(int value)
        {
            bool IsActivateView = _configManagerService.IsActivateView("Mark Input Dialog");
        }

        /// <summary>
        /// Control clicks only act while this view is the active "Mark Input Dialog".
        /// </summary>
        protected override void ControlClickEvent(object value)
        {
            bool IsActivateView = _configManagerService.IsActivateView("Mark Input Dialog");
            if (IsActivateView)
            {
                // Dispatch the command execution to the UI thread to ensure UI updates are handled properly
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                {
                    // Execute the command associated with the selected button
                    _selectedButton.Command?.Execute(_selectedButton.CommandParameter);
                }));
            }
        }
    }
}
