/*
 * Shows a MahApps Metro input dialog for one value and, when the user confirms, copies the entered
 * value into the shared status reached through MainControlService.CurrentStatus.
 * ShowScientificInputDialog creates a ScientificInputDialog view and a
 * ScientificInputDialogViewModel, binds the two, and asks DialogCoordinator to show the dialog
 * without waiting for it to close. The view model receives a callback. When the view model invokes
 * it, the callback hides that same dialog instance and, unless the result is marked Cancel, uses
 * the caller's E_ScientificDialogType to choose exactly one destination: a scalar on
 * UpdatingAIMMSCPSStatus or one indexed array element on UpdatingAIMMSIRSStatus. Each destination
 * write is followed by a call that flags the MappingGPSSetup view for refresh.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Falcon.CustomControls.Views;
using Fentenor.Plugin.Infrastructure.Base;
using Fentenor.Plugin.Infrastructure.Services;
using System;

namespace Fentenor.Plugin.Falcon.CustomControls.ViewModels
{
    public partial class CustomViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Starts a dialog session and returns without a result; every effect happens later in the
        /// callback. inputType is captured by the lambda below, so the value passed in this call
        /// decides the destination, not any state at the time the dialog closes.
        /// ScientificDialogInputData goes unchanged to the dialog's view model, which produces the
        /// InputData read after confirmation. Calling this twice opens two independent sessions,
        /// each with its own view, view model and captured inputType, and each writes only its own
        /// destination.
        /// </summary>
        protected void ShowScientificInputDialog(E_ScientificDialogType inputType, ScientificDialogInputData ScientificDialogInputData, int optionalIndex = -1)
        {
            // A new view is created on every call. The callback captures this local, so the hide
            // request always targets the instance this call showed, even if a later call has
            // opened another dialog meanwhile.
            var inputDialog = new ScientificInputDialog();
            // The lambda is the completion callback handed to the view model. Its parameter,
            // instance, supplies Cancel and InputData. The lambda is async so it can await the
            // hide before any status field changes. It also captures inputType and inputDialog
            // from this call.
            var inputViewModel = new ScientificInputDialogViewModel(ScientificDialogInputData, async (instance) =>
            {
                // Hiding sits in try/catch/finally so that a failure to close the dialog cannot
                // stop the result from being applied. The empty catch discards any exception from
                // HideMetroDialogAsync, and the finally block runs either way.
                try
                {
                    // Awaiting here means the switch below runs only after the hide task has
                    // completed or faulted. The same coordinator and context object (this) used to
                    // show the dialog are used to hide it, so the coordinator resolves the same
                    // hosting view.
                    await DialogCoordinator.HideMetroDialogAsync(this, inputDialog);
                }
                catch
                { }
                finally
                {
                    // A cancelled result leaves every status field and every refresh flag
                    // untouched; only a result with Cancel false reaches the switch. Example: the
                    // dialog opens for CPSAntBaselinePhi, the user types a value and cancels, so
                    // Phi_Offset keeps its earlier value and MappingGPSSetup is not flagged.
                    if (!instance.Cancel)
                    {
                        // Dispatches on the captured inputType. Each case writes
                        // instance.InputData into one destination and then flags the
                        // MappingGPSSetup view. There is no default branch, so a confirmed result
                        // for an E_ScientificDialogType member not listed here closes the dialog
                        // and changes nothing. A new dialog type needs a matching case here, or
                        // its value is never stored. C# rejects duplicate case labels at compile
                        // time, so each member maps to at most one destination, but two different
                        // members could still be pointed at the same field without any error.
                        switch (inputType)
                        {
                            // The first sixteen cases, through CPSAeroCalEtaDyn, write scalar
                            // properties on UpdatingAIMMSCPSStatus; every later case writes an
                            // array element on UpdatingAIMMSIRSStatus. Each confirmed entry
                            // replaces the previous value outright. Nothing here checks the range
                            // of InputData, so any limits must already be enforced before the view
                            // model hands the value back.
                            case E_ScientificDialogType.CPSAntennaBaselineLength:
                                // The value is stored before the refresh flag is set, so anything
                                // that reacts to the flag finds the new Baseline already in place.
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Baseline = instance.InputData;
                                // Every case in this switch flags this same MappingGPSSetup view,
                                // the UpdatingAIMMSIRSStatus cases further down included. To
                                // refresh a different view for one group, each of that group's
                                // cases has to be edited separately.
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // Phi_Offset, Theta_Offset and PSI_Offset are independent scalars.
                            // Confirming one leaves the other two as they were, so setting all
                            // three takes three dialog sessions, and each one flags the view
                            // again.
                            case E_ScientificDialogType.CPSAntBaselinePhi:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Phi_Offset = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // CPSAntBaselineTheta maps to Theta_Offset. The enum spells the name
                            // in mixed case and the property adds the _Offset suffix, so a text
                            // search for one form will not find the other.
                            case E_ScientificDialogType.CPSAntBaselineTheta:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.Theta_Offset = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The enum member ends in Psi while the property is PSI_Offset. The
                            // capitalisation differs, so a case-sensitive search for either
                            // spelling misses the other.
                            case E_ScientificDialogType.CPSAntBaselinePsi:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.PSI_Offset = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // ADP_OFF_X and ADP_OFF_Y are separate scalars. The X member updates
                            // only ADP_OFF_X and the Y member only ADP_OFF_Y, and neither touches
                            // the baseline or offset properties above.
                            case E_ScientificDialogType.CPSADPOffsetX:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.ADP_OFF_X = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.CPSADPOffsetY:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.ADP_OFF_Y = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The CPSAeroCal cases map ten enum members onto ten scalars: CP0,
                            // CP_Alpha, CP_Beta, A0, A_Alpha, A_Beta, B0, B_Alpha, B_Beta and
                            // ETA_Dyn. The property name is the enum suffix, with an underscore
                            // inserted in most cases. Example: CPSAeroCalCPAlpha becomes CP_Alpha,
                            // and CPSAeroCalEtaDyn becomes ETA_Dyn.
                            case E_ScientificDialogType.CPSAeroCalCP0:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.CP0 = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // CP_Alpha and CP_Beta sit beside CP0 in the same row of three.
                            // Confirming one of them rewrites only that property.
                            case E_ScientificDialogType.CPSAeroCalCPAlpha:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.CP_Alpha = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.CPSAeroCalCPBeta:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.CP_Beta = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The A row (A0, A_Alpha, A_Beta) follows the same 0 / Alpha / Beta
                            // suffix pattern as the CP row above and the B row below. CPSAeroCalA0
                            // writes only A0.
                            case E_ScientificDialogType.CPSAeroCalA0:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.A0 = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.CPSAeroCalAAlpha:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.A_Alpha = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.CPSAeroCalABeta:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.A_Beta = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The B row is B0, B_Alpha and B_Beta. The enum member's last word
                            // picks which of the three is replaced. Example: CPSAeroCalBBeta
                            // writes B_Beta.
                            case E_ScientificDialogType.CPSAeroCalB0:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.B0 = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.CPSAeroCalBAlpha:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.B_Alpha = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.CPSAeroCalBBeta:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.B_Beta = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // ETA_Dyn is the last scalar destination. It lives on
                            // UpdatingAIMMSCPSStatus and is unrelated to the CAL_ETA_1..3 arrays
                            // further down, which belong to UpdatingAIMMSIRSStatus.
                            case E_ScientificDialogType.CPSAeroCalEtaDyn:
                                MainControlService.CurrentStatus.UpdatingAIMMSCPSStatus.ETA_Dyn = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // From here on, every destination is an element of an array on
                            // UpdatingAIMMSIRSStatus, and the digit at the end of the enum member
                            // is the index. IRSOrionX_Ax_A0 through IRSOrionX_Ax_A9 write
                            // CAL_ORX_AX[0] through CAL_ORX_AX[9]. Example: IRSOrionX_Ax_A3 stores
                            // InputData in CAL_ORX_AX[3] and leaves the other elements as they
                            // were. Only the element is assigned and the array field itself is not
                            // replaced, so the write lands in whatever array instance the status
                            // object currently holds.
                            case E_ScientificDialogType.IRSOrionX_Ax_A0:
                                // The indexer needs CAL_ORX_AX to exist and hold at least index 0.
                                // For the A9 case it must hold ten elements, or the assignment
                                // throws inside this finally block after the dialog is already
                                // hidden.
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // Within each block the cases run in ascending index order, 0 to 9, so
                            // a skipped or repeated index stands out when reading down the block.
                            // IRSOrionX_Ax_A5 writes the middle slot, CAL_ORX_AX[5].
                            case E_ScientificDialogType.IRSOrionX_Ax_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ax_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionX_Ax_A9 is the highest index in the AX block. Any member
                            // meant for index 10 or above would need both a new case and an array
                            // at least that long.
                            case E_ScientificDialogType.IRSOrionX_Ax_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AX[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The Ay block mirrors Ax for the OrionX group: IRSOrionX_Ay_An writes
                            // CAL_ORX_AY[n]. Example: IRSOrionX_Ay_A7 writes CAL_ORX_AY[7].
                            // CAL_ORX_AX and CAL_ORX_AY are separate fields, so confusing the two
                            // enum families would place a value in the wrong array with no error
                            // raised.
                            case E_ScientificDialogType.IRSOrionX_Ay_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Ay_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_AY[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionX_Gyro_An writes CAL_ORX_GYRO[n]. This completes the three
                            // arrays (AX, AY, GYRO) of the OrionX group, which together take
                            // thirty cases, ten per array.
                            case E_ScientificDialogType.IRSOrionX_Gyro_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionX_Gyro_A5 writes CAL_ORX_GYRO[5]. A confirmed value that
                            // equals the stored one is still written and still raises the refresh
                            // flag, because no comparison is made.
                            case E_ScientificDialogType.IRSOrionX_Gyro_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionX_Gyro_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORX_GYRO[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The OrionY group repeats the OrionX layout with ORY in the field
                            // names: IRSOrionY_Ax_An writes CAL_ORY_AX[n]. Example:
                            // IRSOrionY_Ax_A0 writes CAL_ORY_AX[0]. When adding or editing cases,
                            // the letter after Orion in the enum must match the letter after OR in
                            // the field.
                            case E_ScientificDialogType.IRSOrionY_Ax_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ax_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AX[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionY_Ay_An writes CAL_ORY_AY[n], again with indices 0 to 9.
                            // Example: IRSOrionY_Ay_A2 replaces only CAL_ORY_AY[2].
                            case E_ScientificDialogType.IRSOrionY_Ay_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Ay_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_AY[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionY_Gyro_An writes CAL_ORY_GYRO[n]. These elements are
                            // distinct from CAL_ORX_GYRO above and from CAL_GYRO_P/Q/R further
                            // down.
                            case E_ScientificDialogType.IRSOrionY_Gyro_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionY_Gyro_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORY_GYRO[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The OrionZ group uses ORZ fields in the same way. IRSOrionZ_Ax_An
                            // writes CAL_ORZ_AX[n]. Across X, Y and Z the Orion cases total
                            // ninety: three groups times three arrays times ten indices.
                            case E_ScientificDialogType.IRSOrionZ_Ax_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ax_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AX[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionZ_Ay_An writes CAL_ORZ_AY[n]. Example: IRSOrionZ_Ay_A8
                            // writes CAL_ORZ_AY[8].
                            case E_ScientificDialogType.IRSOrionZ_Ay_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Ay_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_AY[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionZ_Gyro_An writes CAL_ORZ_GYRO[n]. These are the last
                            // ten-element Orion destinations before the three-element MU and ETA
                            // arrays.
                            case E_ScientificDialogType.IRSOrionZ_Gyro_A0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSOrionZ_Gyro_A8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSOrionZ_Gyro_A9 ends the Orion cases. Past this point the index
                            // range shrinks to 0 to 2 for the MU and ETA arrays.
                            case E_ScientificDialogType.IRSOrionZ_Gyro_A9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ORZ_GYRO[9] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The MU cases carry two numbers. The first picks the array (CAL_MU_1,
                            // CAL_MU_2 or CAL_MU_3) and the second is the index, which only runs 0
                            // to 2. Example: IRSMU_2_1 writes CAL_MU_2[1]. These arrays need only
                            // three elements for every case to succeed.
                            case E_ScientificDialogType.IRSMU_1_0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_1[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSMU_1_1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_1[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSMU_1_2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_1[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSMU_2_n targets CAL_MU_2, leaving CAL_MU_1 and CAL_MU_3 unchanged.
                            case E_ScientificDialogType.IRSMU_2_0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_2[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSMU_2_1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_2[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSMU_2_2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_2[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSMU_3_n targets CAL_MU_3. IRSMU_3_2 is the highest MU index used.
                            case E_ScientificDialogType.IRSMU_3_0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_3[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSMU_3_1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_3[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSMU_3_2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_MU_3[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The ETA cases follow the MU numbering: IRSETA_a_b writes
                            // CAL_ETA_a[b], with a from 1 to 3 and b from 0 to 2. Example:
                            // IRSETA_3_2 writes CAL_ETA_3[2]. These arrays are on
                            // UpdatingAIMMSIRSStatus and are separate from the ETA_Dyn scalar on
                            // the CPS status.
                            case E_ScientificDialogType.IRSETA_1_0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_1[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSETA_1_1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_1[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSETA_1_2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_1[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSETA_2_n writes only CAL_ETA_2. Entering a full set of nine ETA
                            // values takes nine confirmed dialogs.
                            case E_ScientificDialogType.IRSETA_2_0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_2[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSETA_2_1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_2[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSETA_2_2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_2[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // IRSETA_3_n writes CAL_ETA_3, the last of the three-element arrays.
                            case E_ScientificDialogType.IRSETA_3_0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_3[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSETA_3_1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_3[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSETA_3_2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_ETA_3[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            // The IRSCal_AX cases write CAL_A_X[n] for n from 0 to 9. The enum
                            // member has no underscore between A and X while the field does, so
                            // searches must allow for both spellings. Example: IRSCal_AX4 writes
                            // CAL_A_X[4].
                            case E_ScientificDialogType.IRSCal_AX0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[0] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[1] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[2] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[3] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[4] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[5] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[6] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[7] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[8] = instance.InputData;
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;

                            case E_ScientificDialogType.IRSCal_AX9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_X[9] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                // From this case on the cases are not separated by blank lines,
                                // yet each still ends in break. C# forbids falling through from
                                // one non-empty case into the next, so removing a break is a
                                // compile error rather than a silent change of behaviour.
                                break;
                            // IRSCal_AYn writes CAL_A_Y[n]. Example: IRSCal_AY0 writes CAL_A_Y[0].
                            // CAL_A_X, CAL_A_Y and CAL_A_Z are three separate arrays, so the
                            // letter after A in the enum selects the array.
                            case E_ScientificDialogType.IRSCal_AY0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[0] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[1] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[2] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[3] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[4] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[5] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[6] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[7] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[8] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AY9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Y[9] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            // IRSCal_AZn writes CAL_A_Z[n]. Example: IRSCal_AZ5 writes CAL_A_Z[5].
                            // With AX and AY this gives thirty cases for the CAL_A arrays.
                            case E_ScientificDialogType.IRSCal_AZ0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[0] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[1] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[2] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[3] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[4] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[5] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[6] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[7] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[8] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_AZ9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_A_Z[9] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            // IRSCal_Gyro_Pn writes CAL_GYRO_P[n], indices 0 to 9. These arrays
                            // differ from the Orion gyro arrays: no Orion enum member writes
                            // CAL_GYRO_P, Q or R, and no IRSCal_Gyro member writes an Orion array.
                            case E_ScientificDialogType.IRSCal_Gyro_P0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[0] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[1] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[2] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[3] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[4] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[5] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[6] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[7] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[8] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_P9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_P[9] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            // IRSCal_Gyro_Qn writes CAL_GYRO_Q[n]. Example: IRSCal_Gyro_Q6 writes
                            // CAL_GYRO_Q[6].
                            case E_ScientificDialogType.IRSCal_Gyro_Q0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[0] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[1] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[2] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[3] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[4] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[5] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[6] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[7] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[8] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_Q9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_Q[9] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            // IRSCal_Gyro_Rn writes CAL_GYRO_R[n], the last family in the switch.
                            // Like the P and Q arrays, it must hold ten elements for index 9 to
                            // succeed.
                            case E_ScientificDialogType.IRSCal_Gyro_R0:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[0] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R1:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[1] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R2:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[2] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R3:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[3] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R4:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[4] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R5:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[5] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R6:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[6] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R7:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[7] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            case E_ScientificDialogType.IRSCal_Gyro_R8:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[8] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                            // The final case, IRSCal_Gyro_R9, writes CAL_GYRO_R[9]. Once any case
                            // finishes, the callback ends. By then ShowScientificInputDialog has
                            // already returned, so the caller learns of the change only through
                            // the status object and the refresh flag.
                            case E_ScientificDialogType.IRSCal_Gyro_R9:
                                MainControlService.CurrentStatus.UpdatingAIMMSIRSStatus.CAL_GYRO_R[9] = instance.InputData; 
                                MainControlService.CurrentStatus.ViewsNeedsUpdate.MappingGPSSetup.SetViewNeedsUpdate();
                                break;
                        }
                    }
                }
            });
            // The view model becomes the dialog's DataContext before the show request, so the
            // view's bindings resolve against it from the first display. The callback inside the
            // view model already holds the inputDialog reference, so setting the DataContext after
            // construction causes no ordering problem.
            inputDialog.DataContext = inputViewModel;

            // Failures while asking the coordinator to show the dialog are logged here instead of
            // being passed to the caller.
            try
            {
                // The returned task is not awaited. The method returns as soon as the show request
                // starts, and the catch below covers exceptions raised while making the call. The
                // context passed is this view model, which the coordinator uses to find the view
                // that hosts the dialog.
                DialogCoordinator.ShowMetroDialogAsync(this, inputDialog);
            }
            catch (Exception ex)
            {
                // Builds the short log message. Its first placeholder is DateTime.UtcNow shifted
                // by CurrentStatus.UTCOffset, and its second is CODE_FILE. The text reads
                // ShowScientificDialog, not the full method name, so search the logs for that
                // wording. The format string contains two spaces after Failed.
                string logCmnd = string.Format("{0} : Failed  : ShowScientificDialog {1}.",
                                               DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                // The first argument is the short message. The second repeats it and appends
                // ex.ToString(), which includes the exception type, message and stack trace. The
                // exception is not rethrown, so the caller of ShowScientificInputDialog is not
                // told that the dialog failed to appear.
                LoggingService.SaveLogFile(logCmnd, string.Format("{0} : Exception : {1}.", logCmnd, ex.ToString()));
            }
        }
    }
}
