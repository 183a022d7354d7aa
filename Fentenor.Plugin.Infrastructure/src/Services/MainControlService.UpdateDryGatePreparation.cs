using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Enums;
using Fentenor.Units;
using System;
using System.Linq;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {        
        /// <summary>
        /// Takes no arguments and returns nothing: every input is read from shared models and
        /// status objects, and every result lands either in CurrentStatus.LastDryGatePreparation or
        /// in the last* fields of this class, so callers read the outcome from CurrentStatus after
        /// the call returns. The controller, DryGateControl and VRMode switches have no default
        /// case, so a value none of their cases lists assigns nothing, and the preparation keeps
        /// whatever the previous call wrote.
        /// </summary>
        public void UpdateDryGatePreparation()
        {
            // The controller decides how gate levels are handled. xrClave and TLEG derive levels
            // and speed-per-step values through GetDryGateEverySpeed, passing false and true
            // respectively as its third argument. ArdCorvus and None write zero into every step
            // field directly and estimate flow from model-level estimates without applying any
            // trim ratio.
            switch (ApplicationFlowControlDryGateModel.FlowControllerDryGate)
            {
                // In every xrClave branch GPSStepsThirtySeconds is reset to 0, and the trim fed
                // into the flow estimate is the live sum of the IntelliFlow dry-gate manual and
                // GPS trim counters, so no speed-based step offset is worked out in this method
                // for this controller.
                case E_FlowController.xrClave:
                    // The flow type chooses among constant-rate, auto-rate and variable-rate
                    // handling. Any other flow type reaches the default case, which records
                    // FlowType_NotSupported with zeroed speeds, levels and flows.
                    switch (ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                    {
                        // Constant-rate handling has no gate dispersal at all: each of its
                        // sub-cases zeroes both gate-edge lead times and marks them neither
                        // editable nor visible, whatever the dispersal model or unlock state says.
                        case E_FlowType.RateControlBase:
                            // DryGateControl selects the source of base speed, target rate and
                            // gate level: the flow-control model for SystemDefaults, the active
                            // product of the single-profile model for Product, or the first
                            // application of the first task for TaskData.
                            switch (ApplicationFlowControlDryGateModel.DryGateControl)
                            {
                                // SystemDefaults performs no validity check on its inputs, so it
                                // always ends with Error None; its values come from the
                                // flow-control model plus the pattern swath width.
                                case E_DryGateControl.SystemDefaults:
                                    // FDG_ConstantRateGood is written near the start of every
                                    // branch so the flag never carries over from an earlier mode.
                                    // In xrClave and TLEG it becomes true only in a TaskData
                                    // branch whose task data passes the FDG_ConstantRateGood
                                    // check.
                                    CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                    // Base speed comes straight from the model value. It is one of
                                    // the three factors of BaseFlowRateDry further down and an
                                    // input to both GetDryGateEverySpeed calls, so it has to be
                                    // assigned before those lines run.
                                    CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                    // Half-rate mode halves the target by multiplying with 0.5: a
                                    // model target of 250 stays 250 with DryHalfRate off and
                                    // becomes 125 with it on. The same 0.5 factor appears in every
                                    // branch that scales a target rate for half-rate mode.
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                    // The level is halved through HalfRate rather than with the
                                    // 0.5 factor used for the rate, so the half-rate gate level is
                                    // whatever HalfRate returns for the model level; with half
                                    // rate off the model level passes through unchanged.
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                    // PreGPS_PolyLevelsOpeningThirtySeconds holds the level before
                                    // any polygon gating. Constant-rate handling never gates by
                                    // polygon, so here it always equals the applied level; it is
                                    // this copy, not LevelsOpeningThirtySeconds, that the estimate
                                    // later passes to TrimmedRatio.
                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                    // GetDryGateEverySpeed returns a pair built from base speed,
                                    // level, a controller flag and the model's MinEverySpeed;
                                    // Item1 becomes EverySpeed. The flag is false in all xrClave
                                    // branches. BaseSpeed and LevelsOpeningThirtySeconds must
                                    // already hold this call's values, because both are read here.
                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                    // The same call is repeated with identical arguments and its
                                    // Item2 is stored as StepsPerGPSThirtySeconds, so both stored
                                    // halves of the pair always describe the same speed and level.
                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                    // The step ceiling comes from the model's MaxLevel; if that
                                    // value carries a fraction, the int cast drops it toward zero,
                                    // so 12.9 would give 12. TLEG branches later clamp their GPS
                                    // step offset against this ceiling in both directions.
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                    // MaxGPSStepsEditable and MaxGPSStepsVisible are among the
                                    // values compared at the end of the method; a change in either
                                    // since the previous call flags the gate-dispersal view for
                                    // refresh.
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                    // Visibility of the ceiling stays on in every xrClave and TLEG
                                    // branch; only the ArdCorvus and None branches hide it and
                                    // lock it.
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                    // xrClave computes no speed-based step offset, so the stored
                                    // offset is reset to 0 on every call instead of keeping a
                                    // value left by an earlier TLEG preparation.
                                    CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                    // Both lead times are written through their Value properties
                                    // and compared with the stored last-seen lead times at the
                                    // end, so zeroing them here flags the dispersal view whenever
                                    // an earlier call had set nonzero values.
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                    // GateEdgeEditable and GateEdgeVisible are both false in every
                                    // branch that zeroes the lead times for lack of dispersal, so
                                    // the user sees no lead-time fields in constant-rate mode.
                                    CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                    // Swath width comes from the pattern-swath model and stays
                                    // editable; it must be assigned before BaseFlowRateDry, which
                                    // multiplies by the preparation's swath width rather than by
                                    // the model value.
                                    CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                    // SwathWidthEditable is part of the view comparison at the
                                    // end, so moving between SystemDefaults and Product, which
                                    // locks the swath, flips it and refreshes the gate-dispersal
                                    // view.
                                    CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                    // The trim used for the estimate is the live manual plus GPS
                                    // trim held in the IntelliFlow dry-gate status, for example
                                    // manual 3 and GPS -1 give 2. The same local name is declared
                                    // again in the auto-rate SystemDefaults case, which compiles
                                    // because the two sit in different switch blocks.
                                    int gpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                    // Base flow is target rate times swath width times base speed,
                                    // divided by 600: target 100, swath 20 and base speed 120 give
                                    // 100 × 20 × 120 / 600 = 400. Half rate already reduced the
                                    // target earlier, so with DryHalfRate on the same model inputs
                                    // give 200.
                                    CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                    // The estimate scales base flow by TrimmedRatio of the
                                    // pre-polygon level and the trim sum; with the numbers above a
                                    // ratio of 1.1 would give 440. Whatever the ratio, a base flow
                                    // of 0 makes the estimate 0, since the two are multiplied.
                                    CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, gpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                    // VRRatesGood is set true only in variable-rate branches whose
                                    // rate source passed its check; every constant-rate path
                                    // clears it.
                                    CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                    // Error None marks a usable preparation; the other branches
                                    // store a code naming the input that was absent or did not
                                    // pass its check.
                                    CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    break;
                                // Product mode takes base speed, application rate, gate level and
                                // swath width from the active product, and locks swath width so
                                // the shown value stays the product's.
                                case E_DryGateControl.Product:
                                    // ActiveProduct is called only after
                                    // HasProductProfileAndProduct returns true; otherwise the else
                                    // branch writes a zeroed preparation with
                                    // ProductBaseRateTarget_NotEstimable instead of reading any
                                    // product.
                                    if (ApplicationDryGateSingleProfileModel.HasProductProfileAndProduct())
                                    {
                                        // The product is fetched once and used for base speed,
                                        // rate, level and swath width, so all four values come
                                        // from the same product object within this call.
                                        var product = ApplicationDryGateSingleProfileModel.ActiveProduct();
                                        // The flag is cleared because a product source never
                                        // supplies a task-data constant-rate profile.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        // The product's base speed replaces the model's; it feeds
                                        // both GetDryGateEverySpeed calls and the base-flow
                                        // product below.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = product.BaseSpeed.Value;
                                        // The product application rate is scaled like the model
                                        // target: a rate of 180 stays 180, or becomes 90 under
                                        // half rate.
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (product.ApplicationRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                        // The product's GateLevel goes through HalfRate under half
                                        // rate, matching how the SystemDefaults branch treats the
                                        // model level.
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                        // The pre-polygon copy equals the applied product level,
                                        // since constant-rate handling applies no polygon gating.
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        // The speed-per-step pair is built from the product base
                                        // speed and product level, with the flow-control model's
                                        // MinEverySpeed as the fourth input in every branch.
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        // The ceiling still comes from the flow-control model's
                                        // MaxLevel rather than from the product, so it does not
                                        // change when another product is selected.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                       // Swath width is taken from the product rather than from
                                       // the pattern model, and SwathWidthEditable is false so the
                                       // shown width cannot be edited away from the product value.
                                       CurrentStatus.LastDryGatePreparation.SwathWidth.Value = product.SwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = false;

                                        // Same IntelliFlow trim sum as in SystemDefaults, under
                                        // its own local name; the product branch adds no
                                        // product-specific trim.
                                        int pGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        // Base flow here uses the product swath, so changing the
                                        // pattern swath has no effect on this branch: product rate
                                        // 180, product swath 15 and speed 100 give 180 × 15 × 100
                                        // / 600 = 450.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        // The estimate follows the same TrimmedRatio rule as every
                                        // other xrClave branch, applied to the pre-polygon product
                                        // level.
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, pGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        // A product branch that reaches this line has used only
                                        // product values, so it reports no error even if those
                                        // product values are themselves zero.
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Without a product profile and product nothing can be
                                        // estimated: base speed, target rate and both levels are
                                        // forced to 0 before the speed-per-step pair is computed
                                        // from them.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        // A base speed of 0 would also make the base-flow product
                                        // 0, matching the explicit zero assigned further down.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        // GetDryGateEverySpeed still runs with zero speed and zero
                                        // level, so EverySpeed and StepsPerGPSThirtySeconds take
                                        // whatever that method returns for zeros rather than being
                                        // set to 0 directly, as the ArdCorvus branches do.
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        // The ceiling is still taken from MaxLevel and left
                                        // editable and visible in this failure path.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        // In this failure path the pattern swath width is shown
                                        // and left editable, unlike the successful product path,
                                        // which locks the product swath.
                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        // Both flows are set to 0 directly; the formula would give
                                        // 0 anyway, because the target rate and base speed are 0
                                        // and 0 × swath × 0 / 600 = 0.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        // The error code reports that the product-based target
                                        // cannot be estimated; VRRatesGood and
                                        // FDG_ConstantRateGood both stay false.
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.ProductBaseRateTarget_NotEstimable;
                                    }

                                    
                                    break;
                                // TaskData reads the rate profile from task data when it passes
                                // the constant-rate check and otherwise falls back to the
                                // SystemDefaults values with an error code.
                                case E_DryGateControl.TaskData:
                                    // Only the first application of the first task is consulted.
                                    // Enumerable.First throws InvalidOperationException when
                                    // either list is empty, so this mode needs at least one task
                                    // holding at least one application.
                                    ApplicationData pmhApplicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                                    // The result of FDG_ConstantRateGood() chooses between
                                    // task-data values and model defaults, and each side copies
                                    // that outcome into the preparation's flag.
                                    if (pmhApplicationData.PMHData.FDG_ConstantRateGood())
                                    {
                                        // This is the only constant-rate xrClave path that sets
                                        // FDG_ConstantRateGood to true.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = true;
                                        // With UseFDGParameters on, base speed comes from the task
                                        // data; with it off the model base speed is kept, even
                                        // though rate and level still come from the task data.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? pmhApplicationData.PMHData.BaseSpeed.Value : ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                        // The task-data constant rate is scaled by the same 0.5
                                        // half-rate factor as the model and product rates.
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = pmhApplicationData.PMHData.FDGConstantRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                        // The task-data level is not passed through HalfRate:
                                        // under half rate FDGConstantLevel is used as it is, and
                                        // with half rate off it is doubled. An FDGConstantLevel of
                                        // 7 thus gives 7 with DryHalfRate on and 14 with it off.
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? pmhApplicationData.PMHData.FDGConstantLevel : pmhApplicationData.PMHData.FDGConstantLevel * 2;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        // The step pair uses the chosen base speed and the
                                        // task-data level, so toggling UseFDGParameters can change
                                        // EverySpeed through base speed alone.
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        // With UseFDGParameters on, the step ceiling comes from
                                        // the task data instead of MaxLevel, and the next line
                                        // locks it so the shown ceiling stays the task-data value.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = ApplicationFlowControlDryGateModel.UseFDGParameters ? pmhApplicationData.PMHData.MaxGPSStepsThirtySeconds : (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        // Editability is the inverse of UseFDGParameters: values
                                        // supplied by task data cannot be edited, values taken
                                        // from the model can.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        // Constant-rate TaskData zeroes the lead times even when
                                        // the task data carries its own lead times; those are read
                                        // only in the auto-rate and variable-rate task-data
                                        // branches.
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        // Task-data constant rate still uses the pattern swath
                                        // width and leaves it editable; no swath value is read
                                        // from the task data.
                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        // The trim sum uses the IntelliFlow counters exactly as
                                        // the other xrClave branches do, so task data adds no trim
                                        // of its own.
                                        int fdgGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        // Example with task data: constant rate 60, halved to 30,
                                        // swath 24 and base speed 150 give 30 × 24 × 150 / 600 =
                                        // 180.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        // The estimate applies TrimmedRatio to the pre-polygon
                                        // task-data level, which under the level rule above is
                                        // twice FDGConstantLevel when half rate is off.
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, fdgGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // The fallback mirrors the SystemDefaults branch value for
                                        // value, so the gate still runs from model settings; it
                                        // differs only by reporting FDG_CRP_NotGood instead of
                                        // None.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        // Base speed falls back to the model value regardless of
                                        // UseFDGParameters, because the task data did not pass its
                                        // check.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                        // The level comes from the model through HalfRate, not
                                        // from the task-data doubling rule.
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        // The ceiling always comes from MaxLevel in this fallback
                                        // and stays editable, since the task data did not pass its
                                        // check.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        // Unlike the zeroed failure branches, this fallback still
                                        // computes base and estimated flow, so the user sees the
                                        // flow that the model defaults would give.
                                        int fdgPmGpxToGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, fdgPmGpxToGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        // The error is set although every other field holds usable
                                        // model values; callers must check Error, not the flows,
                                        // to learn that the task data was rejected.
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FDG_CRP_NotGood;
                                    }

                                    break;
                            }
                            break;
                        // Auto-rate adds gate-edge lead times and polygon gating on top of the
                        // constant-rate values: lead times are set only when auto-dispersal is
                        // unlocked and switched on, and in that case the applied level drops to 0
                        // outside a dispersal polygon.
                        case E_FlowType.AutoRate:
                            switch (ApplicationFlowControlDryGateModel.DryGateControl)
                            {
                                case E_DryGateControl.SystemDefaults:
                                    CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                    // Base speed, the half-rated target and the flag are set
                                    // before the dispersal checks, because none of them depend on
                                    // unlock, toggle or polygon state.
                                    CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                    
                                    // Two conditions apply in sequence: AutoDispersalUnlocked()
                                    // must be true, then
                                    // ApplicationGateDispersalModel.AutoDispersal must be on. If
                                    // either fails, the lead times are zeroed and hidden and the
                                    // level is applied without polygon gating, as in constant-rate
                                    // mode.
                                    if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                    {
                                        // With auto-dispersal switched on, the lead times become
                                        // visible and the applied level depends on whether the
                                        // machine is inside a dispersal polygon.
                                        if (ApplicationGateDispersalModel.AutoDispersal)
                                        {
                                            // Lead times come from the dispersal model and are
                                            // editable, since SystemDefaults has no other source
                                            // for them.
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                            // Polygon state is read from CurrentStatus.Polygons as
                                            // it stands at this call; the method has to run again
                                            // after that state changes for the preparation to
                                            // follow it.
                                            if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                            {
                                                // Inside a polygon the applied level is the
                                                // configured level, half-rated as usual, and the
                                                // pre-polygon copy on the next line equals it.
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                            else
                                            {
                                                // Outside a polygon the applied gate level is forced
                                                // to 0 while the pre-polygon copy keeps the
                                                // configured level, so the two fields differ only in
                                                // this situation.
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                // The configured level is recomputed here instead of
                                                // copied, because LevelsOpeningThirtySeconds has
                                                // just been set to 0.
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                // EverySpeed and the step count are computed from
                                                // the pre-polygon level instead of the zero applied
                                                // level, so they get the same inputs as inside a
                                                // polygon and do not change merely because the
                                                // machine leaves one.
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            // Auto-dispersal switched off: lead times are cleared
                                            // and hidden and the level is applied with no polygon
                                            // gating, the same as constant-rate SystemDefaults.
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }
                                    }
                                    else
                                    {
                                        // Auto-dispersal locked: the outcome equals the
                                        // switched-off case, and the AutoDispersal toggle is not
                                        // read at all.
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                    }

                                    // Common tail for all three dispersal outcomes: the step
                                    // ceiling, its visibility and the zero GPS offset do not
                                    // depend on dispersal.
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                    CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                    // Swath width is set after the dispersal branches but before
                                    // the base-flow product that uses it.
                                    CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                    CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                    int gpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                    // Auto-rate does not zero the target rate outside a polygon,
                                    // so base flow stays nonzero there: target 100, swath 20 and
                                    // speed 120 still give 400.
                                    CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                    // Because the estimate uses the pre-polygon level, it too
                                    // stays nonzero outside a polygon, even though the applied
                                    // level there is 0.
                                    CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, gpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                    CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                    CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    break;
                                // Product auto-rate combines the product source with the dispersal
                                // and polygon rules; lead times come from the product and are
                                // shown but locked.
                                case E_DryGateControl.Product:
                                    if (ApplicationDryGateSingleProfileModel.HasProductProfileAndProduct())
                                    {
                                        var product = ApplicationDryGateSingleProfileModel.ActiveProduct();
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = product.BaseSpeed.Value;
                                        // The product rate is half-rated before the dispersal
                                        // checks, so polygon state never changes the target rate
                                        // in this branch.
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (product.ApplicationRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                        
                                        // Same two-stage unlock and toggle check as SystemDefaults
                                        // auto-rate, but every lead time and level inside it is
                                        // taken from the product.
                                        if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                        {
                                            if (ApplicationGateDispersalModel.AutoDispersal)
                                            {
                                                // The product's own lead times are used;
                                                // GateEdgeEditable is false so the shown values stay
                                                // the product's, while visibility is on.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = product.GateEdgeOffLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = product.GateEdgeOnLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                                {
                                                    // Inside a polygon the half-rated product level is
                                                    // applied directly.
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                                else
                                                {
                                                    // Outside a polygon the product level is kept only
                                                    // in the pre-polygon copy; the applied level is 0.
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                                    // Speed-per-step values use the pre-polygon product
                                                    // level, the same pattern as SystemDefaults outside
                                                    // a polygon.
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                            }
                                            else
                                            {
                                                // Dispersal off for a product: lead times are
                                                // cleared and hidden, and the product level applies
                                                // everywhere.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            // Auto-dispersal locked for a product: same outcome as
                                            // dispersal off, reached without reading the dispersal
                                            // toggle.
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }

                                        // The ceiling still comes from the flow-control model's
                                        // MaxLevel even though every other value here comes from
                                        // the product.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        // As in constant-rate Product, the product swath is used
                                        // and locked.
                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = product.SwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = false;

                                        int pGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        // Worked case: product rate 180 under half rate becomes
                                        // 90; with product swath 15 and speed 100 base flow is 90
                                        // × 15 × 100 / 600 = 225.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, pGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Without a product the auto-rate failure path writes the
                                        // same zeroed preparation as the constant-rate one, with
                                        // lead times cleared regardless of dispersal settings.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.ProductBaseRateTarget_NotEstimable;
                                    }
                                    break;
                                // Task-data auto-rate uses the task's constant-rate profile for
                                // rate and level and, with UseFDGParameters on, its base speed,
                                // lead times and step ceiling too.
                                case E_DryGateControl.TaskData:
                                    // Same first-task, first-application lookup as the
                                    // constant-rate TaskData case, with the same need for
                                    // non-empty lists; this variable lives in a different switch
                                    // block from the earlier one.
                                    ApplicationData applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                                    // The same FDG_ConstantRateGood() check gates task-data use in
                                    // auto-rate mode.
                                    if (applicationData.PMHData.FDG_ConstantRateGood())
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = true;
                                        // Base speed follows UseFDGParameters exactly as in
                                        // constant-rate TaskData.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.BaseSpeed.Value : ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = applicationData.PMHData.FDGConstantRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                        
                                        if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                        {
                                            if (ApplicationGateDispersalModel.AutoDispersal)
                                            {
                                                // With UseFDGParameters on, both lead times come
                                                // from the task data; otherwise from the dispersal
                                                // model.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOffLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOnLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                                // Lead times supplied by task data are locked; lead
                                                // times from the dispersal model can be edited.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                                {
                                                    // Inside a polygon the task-data level is applied by
                                                    // the same rule as constant-rate TaskData: used as
                                                    // is under half rate, doubled otherwise.
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                                else
                                                {
                                                    // Outside a polygon the applied level is 0 and the
                                                    // task-data level, under the same half-rate rule,
                                                    // survives only in the pre-polygon copy.
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                                    // Speed-per-step values take the pre-polygon
                                                    // task-data level, so they get the same level input
                                                    // as inside the polygon.
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                            }
                                            else
                                            {
                                                // Dispersal off: the task-data level applies with no
                                                // polygon gating, and the lead times are cleared and
                                                // hidden.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            // Locked auto-dispersal behaves like dispersal off for
                                            // task data as well.
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }

                                        // The ceiling and its editability follow UseFDGParameters,
                                        // independent of the dispersal outcome above.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.MaxGPSStepsThirtySeconds : (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        // The estimate uses the pre-polygon level here too, so
                                        // outside a polygon it still reflects the task-data level.
                                        int fdgGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, fdgGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Fallback when the task-data profile fails: the
                                        // SystemDefaults auto-rate logic, including its dispersal
                                        // and polygon handling, runs with model values, and the
                                        // error is set to FDG_CRP_NotGood.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));

                                        if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                        {
                                            if (ApplicationGateDispersalModel.AutoDispersal)
                                            {
                                                // Lead times come from the dispersal model and stay
                                                // editable, since the task data is not used in this
                                                // fallback.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                                else
                                                {
                                                    // Outside-polygon handling repeats the
                                                    // SystemDefaults pattern: zero applied level, model
                                                    // level kept in the pre-polygon copy.
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }

                                        // The fallback ceiling always comes from MaxLevel and
                                        // stays editable.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int fdgPmGpxToGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        // Flows are computed as usual, so the fallback yields a
                                        // working preparation alongside its error code.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, fdgPmGpxToGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FDG_CRP_NotGood;
                                    }
                                    break;
                            }
                            break;
                        // Variable rate takes the target from rate data for the current position,
                        // so rate and level change whenever polygon state changes; VRMode selects
                        // polygon-map rates or task-data rates.
                        case E_FlowType.VariableRate:
                            // Only the Polygon and TaskData modes are handled in this switch.
                            switch (ApplicationFlowControlDryGateModel.VRMode)
                            {
                                // Polygon mode reads values that were loaded into the preparation
                                // itself beforehand: LoadingVRRatesGood, VRBaseSpeed and
                                // VRSwathWidth are read here and never written.
                                case E_DryGateVRMode.Polygon:
                                    // LoadingVRRatesGood gates the whole branch; when it is false
                                    // the preparation is zeroed with PMAP_Combined_VR_NotGood.
                                    if (CurrentStatus.LastDryGatePreparation.LoadingVRRatesGood)
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        // Base speed comes from VRBaseSpeed on the same
                                        // preparation object, not from any model.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = CurrentStatus.LastDryGatePreparation.VRBaseSpeed.Value;
                                        // Inside a dispersal polygon the map's target rate and
                                        // level apply; outside, both become 0.
                                        if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                        {
                                            // The map target rate is half-rated with the usual 0.5
                                            // factor: a map rate of 140 becomes 70.
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = CurrentStatus.Polygons.PMapDryTargetRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                            // The map supplies its own level,
                                            // PMapDryTargetLevel32, which is half-rated through
                                            // HalfRate like the other levels.
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(CurrentStatus.Polygons.PMapDryTargetLevel32) : CurrentStatus.Polygons.PMapDryTargetLevel32;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }
                                        else
                                        {
                                            // Outside a polygon variable rate zeroes the target
                                            // rate as well as both levels, unlike auto-rate, which
                                            // keeps the target and the pre-polygon level.
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }
                                        // Computed after the polygon choice, so outside a polygon
                                        // these values come from a zero level rather than from a
                                        // kept pre-polygon level.
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        // Lead times always come from the dispersal model in this
                                        // branch and are shown and editable; neither the unlock
                                        // check nor the AutoDispersal toggle is consulted.
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                        // With VariableRateUseMinSwathWidth on, VRSwathWidth from
                                        // the preparation is used and locked; otherwise the
                                        // pattern swath width is used and stays editable.
                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = ApplicationGateDispersalModel.VariableRateUseMinSwathWidth ? CurrentStatus.LastDryGatePreparation.VRSwathWidth.Value : PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = !ApplicationGateDispersalModel.VariableRateUseMinSwathWidth;

                                        // Same IntelliFlow trim sum as in every other xrClave
                                        // branch.
                                        int gpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        // Outside a polygon the target is 0, so base flow and
                                        // estimate both come out 0; inside, map rate 70 with swath
                                        // 18 and VR base speed 100 gives 70 × 18 × 100 / 600 =
                                        // 210.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, gpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        // VRRatesGood is set true here because the loaded map
                                        // rates passed their check.
                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = true;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Failed map load: speeds, rates and levels are all
                                        // zeroed.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        // Swath width is shown from the pattern model but locked
                                        // here, whereas the task-data variable-rate failure path
                                        // leaves it editable.
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = false;

                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.PMAP_Combined_VR_NotGood;
                                    }
                                    break;
                                // Task-data variable rate reads the target rate from the polygon
                                // map but derives the level from the task's rate-to-level relation
                                // through GetFDGLevelAtRate.
                                case E_DryGateVRMode.TaskData:
                                    // Third place the first application of the first task is read;
                                    // the same non-empty requirement applies.
                                    ApplicationData applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                                    // TL_FDG_VR_Good() gates this branch; its failure path then
                                    // checks FDG_VR_Good() to choose the error code.
                                    if (applicationData.PMHData.TL_FDG_VR_Good())
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        // Base speed follows UseFDGParameters, choosing between
                                        // task-data and model base speed.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.BaseSpeed.Value : ApplicationFlowControlDryGateModel.BaseSpeed.Value;
                                        if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                        {
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = CurrentStatus.Polygons.PMapDryTargetRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                            // The level is looked up at the full map rate and then
                                            // passed through HalfRate, while the target rate on
                                            // the line above is multiplied by 0.5; both halvings
                                            // apply only under DryHalfRate. With map rate 140 and
                                            // a lookup result of 10, half rate gives target 70 and
                                            // HalfRate(10).
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(applicationData.PMHData.GetFDGLevelAtRate(CurrentStatus.Polygons.PMapDryTargetRate.Value)) : applicationData.PMHData.GetFDGLevelAtRate(CurrentStatus.Polygons.PMapDryTargetRate.Value);
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }
                                        else
                                        {
                                            // Outside a polygon the target and both levels are 0,
                                            // as in Polygon mode.
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        // Ceiling and editability follow UseFDGParameters, as in
                                        // the auto-rate TaskData branch.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.MaxGPSStepsThirtySeconds : (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        // Lead times follow UseFDGParameters with no unlock or
                                        // toggle check and are always visible in this branch.
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOffLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOnLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int fdgGpsAndManualSteps = CurrentStatus.IntelliFlowStatus.DryGateStatus.ManualTrimSteps + CurrentStatus.IntelliFlowStatus.DryGateStatus.GPSTrimSteps;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, fdgGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        // Task-data variable-rate success also marks VRRatesGood
                                        // true.
                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = true;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Failure zeroes speeds, levels and flows and hides the
                                        // lead times.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        // Error choice: if the task data still passes
                                        // FDG_VR_Good() but not TL_FDG_VR_Good(), the error is
                                        // BadFDGVariableRate; if it fails both checks,
                                        // PMAP_Combined_VR_NotGood.
                                        CurrentStatus.LastDryGatePreparation.Error = applicationData.PMHData.FDG_VR_Good() ? E_DryGateSettingsError.BadFDGVariableRate : E_DryGateSettingsError.PMAP_Combined_VR_NotGood;
                                    }

                                    break;
                            }
                            break;
                        // Any flow type other than the three above yields a zeroed xrClave
                        // preparation with FlowType_NotSupported.
                        default:
                            CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                            CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                            // Speed-per-step values are still computed, from zero base speed and
                            // zero level.
                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, false, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;
                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                            CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                            CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                            CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                            CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                            CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                            CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FlowType_NotSupported;
                            break;
                    }
                    break;
                // TLEG branches follow the xrClave structure but use TLEGBaseSpeed as the model
                // base speed, pass true to GetDryGateEverySpeed, and turn the ground-speed surplus
                // over base speed into a clamped GPS step offset that also enters the flow
                // estimate. Each branch then calls GetTLEGPreparation.
                case E_FlowController.TLEG:
                    // minimumSpeed starts as the recent average ground speed from the configured
                    // tracking input and is read once per call, before the flow type is known;
                    // each TLEG branch then subtracts its base speed exactly once, leaving the
                    // signed speed difference used for the GPS step offset.
                    var minimumSpeed = (CurrentStatus.TrackingData.RecentGroundSpeedAverage(_configManagerService.TrackingInput)).Value;

                    switch (ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                    {
                        case E_FlowType.RateControlBase:
                            switch (ApplicationFlowControlDryGateModel.DryGateControl)
                            {
                                case E_DryGateControl.SystemDefaults:
                                    CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                    // The model's TLEG-specific base speed is used here, not the
                                    // BaseSpeed that xrClave reads.
                                    CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                    // Base speed is subtracted right after it is set, so
                                    // minimumSpeed becomes ground speed minus base speed: average
                                    // 14 and base 10 leave 4; average 8 leaves -2.
                                    minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                    // true as the third argument distinguishes every TLEG call
                                    // from the xrClave calls; Item1 again becomes EverySpeed.
                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                    // The ceiling assigned here is the bound for the clamp below,
                                    // so it must be set before the GPS offset is computed.
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                    // A positive difference means ground speed is above base
                                    // speed; zero or a negative difference goes to the else
                                    // branch, where a difference of exactly 0 yields an offset of
                                    // 0.
                                    if (minimumSpeed > 0)
                                    {
                                        // The offset counts whole EverySpeed increments in the
                                        // speed difference and multiplies by the steps per
                                        // increment: difference 4, EverySpeed 1.5 and 2 steps give
                                        // truncate(2.67) = 2, times 2 = 4 steps.
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                        // Clamped to the ceiling: with MaxGPSStepsThirtySeconds 3,
                                        // the 4 steps above become 3.
                                        if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                    }
                                    else
                                    {
                                        // For a negative difference Math.Truncate rounds toward
                                        // zero: -4 / 1.5 = -2.67 truncates to -2, times 2 steps
                                        // gives -4.
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                        // Clamped to the negated ceiling: with a ceiling of 3 the
                                        // -4 becomes -3, so the offset ends between -3 and 3.
                                        if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                    }

                                    // GetTLEGPreparation runs after GPSStepsThirtySeconds has been
                                    // clamped; constant-rate branches pass null, while auto-rate
                                    // and successful variable-rate branches pass the current
                                    // polygon info.
                                    GetTLEGPreparation(null);

                                    // The lead times are zeroed after GetTLEGPreparation returns,
                                    // so constant-rate TLEG ends with zero lead times whatever
                                    // that call left in them.
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                    CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                    CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                    // TLEG trim adds the electric gate's manual trim to the GPS
                                    // offset just computed, not to a live GPS counter: manual 2
                                    // plus offset 3 gives 5. This line must follow the clamp
                                    // above.
                                    int tleGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                    // Same base-flow product as xrClave with the TLEG base speed
                                    // in it: target 100, swath 20 and TLEG base 10 give 100 × 20 ×
                                    // 10 / 600 ≈ 33.3.
                                    CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                    // The estimate applies TrimmedRatio to the pre-polygon level
                                    // with the combined trim, so a larger ground-speed surplus
                                    // reaches the estimate through the GPS offset.
                                    CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                    CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                    CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    break;
                                // Product mode for TLEG: the product base speed both feeds the
                                // flow and is subtracted from ground speed.
                                case E_DryGateControl.Product:
                                    if (ApplicationDryGateSingleProfileModel.HasProductProfileAndProduct())
                                    {
                                        var product = ApplicationDryGateSingleProfileModel.ActiveProduct();
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = product.BaseSpeed.Value;
                                        // Product base speed replaces TLEG base speed in the speed
                                        // difference: average 14 and product base 12 leave 2.
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (product.ApplicationRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            // Same whole-increment rule: difference 2 and
                                            // EverySpeed 0.8 give truncate(2.5) = 2, times the
                                            // steps per increment, then the ceiling clamp.
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // Called with null, as in every constant-rate TLEG branch.
                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        // Product swath is used and locked, as in the xrClave
                                        // Product branch.
                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = product.SwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = false;

                                        // Manual electric-gate trim plus the product-based GPS
                                        // offset.
                                        int tlePGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tlePGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Without a product, base speed is 0, so the subtraction
                                        // on the next line leaves minimumSpeed at the full ground
                                        // speed and the offset is worked out from that.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        // Subtracting zero keeps the rule of one subtraction per
                                        // branch; minimumSpeed is unchanged.
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        // The step pair comes from zero speed and zero level; the
                                        // GPS offset below divides the speed difference by the
                                        // resulting EverySpeed.
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // GetTLEGPreparation still runs in this failure path, with
                                        // null.
                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        // Flows are zeroed directly, so the GPS offset computed
                                        // above never reaches the estimate.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.ProductBaseRateTarget_NotEstimable;
                                    }


                                    break;
                                // TaskData for TLEG: task-data rate and level when the
                                // constant-rate profile passes, otherwise the TLEG SystemDefaults
                                // values with FDG_CRP_NotGood.
                                case E_DryGateControl.TaskData:
                                    // First task, first application again; an empty list makes
                                    // First() throw.
                                    ApplicationData applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                                    if (applicationData.PMHData.FDG_ConstantRateGood())
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = true;
                                        // With UseFDGParameters off, the base speed is
                                        // TLEGBaseSpeed, not the xrClave model BaseSpeed used in
                                        // the matching xrClave branch.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.BaseSpeed.Value : ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = applicationData.PMHData.FDGConstantRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                        // The task-data level rule is the same as in xrClave:
                                        // unchanged under half rate, doubled otherwise.
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        // A task-data ceiling, when used, is also the clamp bound
                                        // for the offset computed below.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.MaxGPSStepsThirtySeconds : (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            // Example with a task-data ceiling of 6: difference 9,
                                            // EverySpeed 2 and 3 steps give truncate(4.5) = 4,
                                            // times 3 = 12, clamped to 6.
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int tleFdgGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleFdgGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Fallback with TLEGBaseSpeed and model rate and level;
                                        // the offset and flows are computed as in SystemDefaults.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int tleFdgPmGpxToGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleFdgPmGpxToGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        // FDG_CRP_NotGood is recorded alongside a complete, usable
                                        // preparation built from TLEG model values.
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FDG_CRP_NotGood;
                                    }

                                    break;
                            }
                            break;
                        // TLEG auto-rate: the xrClave auto-rate dispersal and polygon rules
                        // combined with the TLEG speed offset; GetTLEGPreparation receives the
                        // current polygon info in the successful branches.
                        case E_FlowType.AutoRate:
                            switch (ApplicationFlowControlDryGateModel.DryGateControl)
                            {
                                case E_DryGateControl.SystemDefaults:
                                    CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                    CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                    // The speed difference is formed before the dispersal checks,
                                    // so polygon state does not affect the offset's speed input.
                                    minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));

                                    if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                    {
                                        if (ApplicationGateDispersalModel.AutoDispersal)
                                        {
                                            // Dispersal-model lead times, editable and visible, as
                                            // in xrClave SystemDefaults auto-rate. They are set
                                            // before GetTLEGPreparation runs and are not reset
                                            // after it in this branch.
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                            if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                            {
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                            else
                                            {
                                                // Outside a polygon the applied level is 0 and the
                                                // configured level stays in the pre-polygon copy.
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                // The level is recomputed inline instead of reading
                                                // the pre-polygon field set on the line above; both
                                                // give the same value, so EverySpeed comes from the
                                                // configured level either way.
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }

                                        }
                                        else
                                        {
                                            // Dispersal off: lead times cleared and hidden, level
                                            // applied without polygon gating.
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }
                                    }
                                    else
                                    {
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                    }

                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                    // The GPS offset uses EverySpeed from whichever dispersal
                                    // branch ran; outside a polygon that EverySpeed comes from the
                                    // configured level, not from zero.
                                    if (minimumSpeed > 0)
                                    {
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                        if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                    }
                                    else
                                    {
                                        CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                        if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                    }

                                    // Unlike the constant-rate branches, auto-rate passes
                                    // CurrentStatus.Polygons.InsidePolyInfoData to
                                    // GetTLEGPreparation.
                                    GetTLEGPreparation(CurrentStatus.Polygons.InsidePolyInfoData);

                                    // Swath width is set after GetTLEGPreparation and before the
                                    // base-flow product.
                                    CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                    CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                    int tleGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                    CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                    // Outside a polygon the estimate still uses the configured
                                    // level from the pre-polygon copy and the full trim, including
                                    // the GPS offset.
                                    CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                    CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                    CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    break;
                                // Product auto-rate for TLEG; lead times come from the product and
                                // are locked but visible.
                                case E_DryGateControl.Product:
                                    if (ApplicationDryGateSingleProfileModel.HasProductProfileAndProduct())
                                    {
                                        var product = ApplicationDryGateSingleProfileModel.ActiveProduct();
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = product.BaseSpeed.Value;
                                        // Product base speed is subtracted before any dispersal
                                        // check.
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (product.ApplicationRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));

                                        if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                        {
                                            if (ApplicationGateDispersalModel.AutoDispersal)
                                            {
                                                // Product lead times, shown but not editable.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = product.GateEdgeOffLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = product.GateEdgeOnLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                                else
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                                    // Inline recomputation of the half-rated product
                                                    // level, equal to the pre-polygon copy just written.
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(product.GateLevel) : product.GateLevel;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }

                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // Successful product auto-rate passes the polygon info;
                                        // the failure branch below passes null.
                                        GetTLEGPreparation(CurrentStatus.Polygons.InsidePolyInfoData);

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = product.SwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = false;

                                        int tlePGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tlePGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Without a product under TLEG auto-rate: zeroed speed,
                                        // rate and levels, and lead times cleared without reading
                                        // dispersal settings.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // In this failure path null is passed, unlike the
                                        // successful auto-rate branches.
                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.ProductBaseRateTarget_NotEstimable;
                                    }
                                    break;
                                // Task-data auto-rate for TLEG, with the same task-data checks and
                                // UseFDGParameters choices as the xrClave counterpart.
                                case E_DryGateControl.TaskData:
                                    ApplicationData applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                                    if (applicationData.PMHData.FDG_ConstantRateGood())
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = true;
                                        // Base speed from task data or TLEGBaseSpeed, then
                                        // subtracted from ground speed on the next line.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.BaseSpeed.Value : ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = applicationData.PMHData.FDGConstantRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);

                                        if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                        {
                                            if (ApplicationGateDispersalModel.AutoDispersal)
                                            {
                                                // Lead times follow UseFDGParameters, as in the
                                                // xrClave task-data auto-rate branch.
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOffLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOnLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                                else
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                                    // Inline recomputation of the task-data level under
                                                    // the half-rate rule, equal to the pre-polygon copy.
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? applicationData.PMHData.FDGConstantLevel : applicationData.PMHData.FDGConstantLevel * 2;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }

                                        // Ceiling from task data under UseFDGParameters, locked in
                                        // that case; it bounds the clamp that follows.
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.MaxGPSStepsThirtySeconds : (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // Polygon info is passed to GetTLEGPreparation after the
                                        // clamp.
                                        GetTLEGPreparation(CurrentStatus.Polygons.InsidePolyInfoData);

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int tleFdgGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleFdgGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Fallback to TLEG SystemDefaults auto-rate behaviour with
                                        // FDG_CRP_NotGood.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = (ApplicationFlowControlDryGateModel.TargetApplicationRateDryGate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1));

                                        if (AdvancedUnlocksModel.AutoDispersalUnlocked())
                                        {
                                            if (ApplicationGateDispersalModel.AutoDispersal)
                                            {
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                                else
                                                {
                                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                    CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                                }
                                            }
                                            else
                                            {
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                                CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                            }
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds) : ApplicationFlowControlDryGateModel.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        }

                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // The fallback still passes polygon info, matching the
                                        // SystemDefaults auto-rate branch it mirrors.
                                        GetTLEGPreparation(CurrentStatus.Polygons.InsidePolyInfoData);

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int tleFdgPmGpxToGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleFdgPmGpxToGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FDG_CRP_NotGood;
                                    }

                                    break;
                            }
                            break;
                        // TLEG variable rate: map or task-data rates by polygon, plus the speed
                        // offset taken against VR base speed or against task-data or TLEG base
                        // speed.
                        case E_FlowType.VariableRate:
                            switch (ApplicationFlowControlDryGateModel.VRMode)
                            {
                                case E_DryGateVRMode.Polygon:
                                    if (CurrentStatus.LastDryGatePreparation.LoadingVRRatesGood)
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        // VR base speed from the preparation is both the flow's
                                        // speed factor and the value subtracted from ground speed
                                        // on the next line.
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = CurrentStatus.LastDryGatePreparation.VRBaseSpeed.Value;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;

                                        if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                        {
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = CurrentStatus.Polygons.PMapDryTargetRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(CurrentStatus.Polygons.PMapDryTargetLevel32) : CurrentStatus.Polygons.PMapDryTargetLevel32;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }

                                        // Computed after the polygon choice, so outside a polygon
                                        // the step pair comes from a zero level, and the GPS
                                        // offset below divides by that EverySpeed.
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // The successful map branch passes polygon info; its
                                        // failure branch passes null.
                                        GetTLEGPreparation(CurrentStatus.Polygons.InsidePolyInfoData);

                                        // Lead times from the dispersal model, set after
                                        // GetTLEGPreparation and always visible and editable.
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = ApplicationGateDispersalModel.VariableRateUseMinSwathWidth ? CurrentStatus.LastDryGatePreparation.VRSwathWidth.Value : PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = !ApplicationGateDispersalModel.VariableRateUseMinSwathWidth;

                                        int tleGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        // Outside a polygon the target is 0, so base flow and
                                        // estimate are 0 whatever the GPS offset; inside, the
                                        // offset enters through the trim sum.
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = true;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Failed map load under TLEG: base speed 0, so
                                        // minimumSpeed keeps the full ground speed.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        // Swath shown from the pattern model but locked, as in the
                                        // xrClave Polygon failure branch.
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = false;

                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.PMAP_Combined_VR_NotGood;
                                    }
                                    break;
                                // Task-data variable rate for TLEG.
                                case E_DryGateVRMode.TaskData:
                                    ApplicationData applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                                    if (applicationData.PMHData.TL_FDG_VR_Good())
                                    {
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.BaseSpeed.Value : ApplicationFlowControlDryGateModel.TLEGBaseSpeed.Value;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;

                                        if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                        {
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = CurrentStatus.Polygons.PMapDryTargetRate.Value * (CurrentStatus.DryHalfRate ? 0.5 : 1);
                                            // Level looked up at the full map rate, then passed
                                            // through HalfRate under half rate, as in the xrClave
                                            // counterpart.
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = CurrentStatus.DryHalfRate ? HalfRate(applicationData.PMHData.GetFDGLevelAtRate(CurrentStatus.Polygons.PMapDryTargetRate.Value)) : applicationData.PMHData.GetFDGLevelAtRate(CurrentStatus.Polygons.PMapDryTargetRate.Value);
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        }

                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.MaxGPSStepsThirtySeconds : (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // Polygon info is passed after the clamp; the lead times
                                        // are set after this call returns.
                                        GetTLEGPreparation(CurrentStatus.Polygons.InsidePolyInfoData);

                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOffLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOnLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        int tleFdgGpsAndManualSteps = CurrentStatus.TLElectricGateStatus.ManualTrimSteps + CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * CurrentStatus.LastDryGatePreparation.SwathWidth.Value * CurrentStatus.LastDryGatePreparation.BaseSpeed.Value) / 600;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = DryProduct.TrimmedRatio(CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds, tleFdgGpsAndManualSteps) * CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = true;
                                        CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                                    }
                                    else
                                    {
                                        // Failure: zeroed values; the offset is still worked out
                                        // from the full ground speed and the zero-level step pair.
                                        CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                        CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                        minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                                        CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                        CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                        CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                                        CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                                        CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                                        if (minimumSpeed > 0)
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }
                                        else
                                        {
                                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                            if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                                        }

                                        // In this failure branch the lead times are cleared before
                                        // GetTLEGPreparation(null) runs, whereas the other TLEG
                                        // failure branches clear them after the call.
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                        CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                        GetTLEGPreparation(null);

                                        CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                        CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                        CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                        CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                        CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                        // Same two-way error choice as the xrClave task-data
                                        // variable-rate failure.
                                        CurrentStatus.LastDryGatePreparation.Error = applicationData.PMHData.FDG_VR_Good() ? E_DryGateSettingsError.BadFDGVariableRate : E_DryGateSettingsError.PMAP_Combined_VR_NotGood;
                                    }

                                    break;
                            }
                            break;
                        // Unsupported flow type under TLEG: zeroed preparation, but the offset and
                        // GetTLEGPreparation(null) still run before FlowType_NotSupported is
                        // recorded.
                        default:
                            CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                            CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                            minimumSpeed -= CurrentStatus.LastDryGatePreparation.BaseSpeed.Value;
                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                            CurrentStatus.LastDryGatePreparation.EverySpeed = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item1;
                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = GetDryGateEverySpeed(CurrentStatus.LastDryGatePreparation.BaseSpeed, CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds, true, ApplicationFlowControlDryGateModel.MinEverySpeed.Value).Item2;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = (int)(ApplicationFlowControlDryGateModel.MaxLevel);
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = true;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = true;

                            if (minimumSpeed > 0)
                            {
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds > CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                            }
                            else
                            {
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = ((int)(Math.Truncate(minimumSpeed / CurrentStatus.LastDryGatePreparation.EverySpeed.Value))) * CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds;
                                if (CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds < -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds) CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = -CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds;
                            }

                            GetTLEGPreparation(null);

                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                            CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                            CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                            CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                            CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                            CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                            CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FlowType_NotSupported;
                            break;
                    }
                    break;
                // ArdCorvus takes no levels or steps from GetDryGateEverySpeed: every step field
                // is set to 0 directly and the step ceiling is hidden and locked, so the
                // preparation carries only rates, lead times, swath and flow estimates.
                case E_FlowController.ArdCorvus:
                    switch (ApplicationFlowControlDryGateModel.FlowTypeDryGate)
                    {
                        // Constant rate for ArdCorvus reads no rate source at all; base flow comes
                        // from the flow-control model's estimated rate and speed.
                        case E_FlowType.RateControlBase:
                            CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                            CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = 0;
                            // EverySpeed is zeroed through its Value property rather than
                            // computed.
                            CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                            CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                            CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                            // Base flow uses the model's estimated rate and estimated base speed
                            // with the pattern swath: 80 × 12 × 18 / 600 = 28.8. The target and
                            // base speed stored above are 0 and do not enter it.
                            CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = ApplicationFlowControlDryGateModel.EstimatedApplicationRateDry.Value * ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.Value * PatternSwathSwathModel.DryGateSwathWidth.Value / 600;
                            // No trim ratio applies for ArdCorvus; the estimate equals the base
                            // flow.
                            CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                            CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                            CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;

                            break;
                        // ArdCorvus auto-rate checks the task data with AR_FDG_CRP_Good() rather
                        // than FDG_ConstantRateGood().
                        case E_FlowType.AutoRate:
                            // applicationData is declared in this switch section; C# scopes it to
                            // the whole flow-type switch block, which is why the variable-rate
                            // section below assigns it without declaring it again.
                            ApplicationData applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                            if (applicationData.PMHData.AR_FDG_CRP_Good())
                            {
                                // FDG_ConstantRateGood is true here although speed, rate and
                                // levels are all 0; the flag only reports the task-data check.
                                CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = true;
                                CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                // Only AutoDispersal is checked; ArdCorvus makes no
                                // AutoDispersalUnlocked() test.
                                if (ApplicationGateDispersalModel.AutoDispersal)
                                {
                                    // Lead times follow UseFDGParameters as in the other task-data
                                    // branches.
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOffLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOnLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;
                                }
                                else
                                {
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                    CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;
                                }

                                CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                // The flow estimate comes from model estimates, not from the task
                                // data, even when the task data passed.
                                CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = ApplicationFlowControlDryGateModel.EstimatedApplicationRateDry.Value * ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.Value * PatternSwathSwathModel.DryGateSwathWidth.Value / 600;
                                CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                            }
                            else
                            {
                                // Failure leaves the preparation nearly identical to success: the
                                // zeroed fields and estimated flow match; the differences are the
                                // flag, the lead-time handling below and the error code.
                                CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                // Lead times from the dispersal model, shown and editable, without
                                // checking AutoDispersal or UseFDGParameters.
                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = ApplicationFlowControlDryGateModel.EstimatedApplicationRateDry.Value * ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.Value * PatternSwathSwathModel.DryGateSwathWidth.Value / 600;
                                CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.AutoRateFDG_CombinedRateProfile_NotGood;
                            }
                            break;
                        // ArdCorvus variable rate has three outcomes: AR_FDG_VR_Good passes, only
                        // FDG_VR_Good passes, or neither does.
                        case E_FlowType.VariableRate:
                            // Assignment without declaration: reuses the variable from the
                            // auto-rate section, so the lookup runs again here and still needs
                            // non-empty task and application lists.
                            applicationData = JobsAssignmentData.TaskList.First().ApplicationList.First();

                            if (applicationData.PMHData.AR_FDG_VR_Good())
                            {
                                CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;

                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                {
                                    // The in-polygon rate comes from
                                    // InsidePolyInfoData.Poly.InPolyDryRateMetric with no
                                    // half-rate scaling, unlike the PMap rates used by xrClave and
                                    // TLEG.
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = CurrentStatus.Polygons.InsidePolyInfoData.Poly.InPolyDryRateMetric;
                                    // The level is looked up at that same unscaled rate and stored
                                    // without HalfRate.
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = applicationData.PMHData.GetFDGLevelAtRate(CurrentStatus.Polygons.InsidePolyInfoData.Poly.InPolyDryRateMetric);
                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                }
                                else
                                {
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                }

                                // Step fields are zeroed after the level is set, so only target
                                // rate and levels vary with position.
                                CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOffLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationFlowControlDryGateModel.UseFDGParameters ? applicationData.PMHData.GateEdgeOnLeadTime.Value : ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = !ApplicationFlowControlDryGateModel.UseFDGParameters;
                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                // Base flow uses the position-dependent target with the model's
                                // estimated base speed and pattern swath: target 90, speed 12,
                                // swath 18 give 90 × 12 × 18 / 600 = 32.4; outside a polygon it is
                                // 0.
                                CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.Value * PatternSwathSwathModel.DryGateSwathWidth.Value) / 600;
                                CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                CurrentStatus.LastDryGatePreparation.VRRatesGood = true;
                                CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                            }
                            else if (applicationData.PMHData.FDG_VR_Good())
                            {
                                // Reached when only FDG_VR_Good() passes: the same rates and
                                // levels are computed, but lead times come from the dispersal
                                // model.
                                CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;

                                if (CurrentStatus.Polygons.AutoDispersalInsidePoly)
                                {
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = CurrentStatus.Polygons.InsidePolyInfoData.Poly.InPolyDryRateMetric;
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = applicationData.PMHData.GetFDGLevelAtRate(CurrentStatus.Polygons.InsidePolyInfoData.Poly.InPolyDryRateMetric);
                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                }
                                else
                                {
                                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds;
                                }

                                CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOffLeadTime.Value;
                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = ApplicationGateDispersalModel.GateEdgeOnLeadTime.Value;
                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = true;
                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = true;

                                CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = (CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value * ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.Value * PatternSwathSwathModel.DryGateSwathWidth.Value) / 600;
                                CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                                CurrentStatus.LastDryGatePreparation.VRRatesGood = true;
                                // VRRatesGood is true and the error is nonzero at the same time
                                // here, so readers that want to know whether the combined profile
                                // failed must look at Error rather than VRRatesGood.
                                CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.AutoRateFDG_CombinedRateProfile_NotGood;
                            }
                            else
                            {
                                // Neither check passes: everything is zeroed and hidden, with
                                // error PMAP_Combined_VR_NotGood.
                                CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                                CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                                CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                                CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                                CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                                CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                                CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                                CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                                CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                                CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                                CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                                CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                                CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                                CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                                CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                                CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.PMAP_Combined_VR_NotGood;
                            }
                            break;
                        default:
                            CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                            CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                            CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                            CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                            CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                            CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                            CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                            CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                            CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                            CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                            CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                            CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                            CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = 0;
                            CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = 0;

                            CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                            CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.FlowType_NotSupported;
                            break;
                    }
                    break;

                // No controller: identical to ArdCorvus constant rate, giving a model-estimated
                // base flow and Error None.
                case E_FlowController.None:
                    CurrentStatus.LastDryGatePreparation.FDG_ConstantRateGood = false;
                    CurrentStatus.LastDryGatePreparation.BaseSpeed.Value = 0;
                    CurrentStatus.LastDryGatePreparation.TargetApplicationRateDryGate.Value = 0;
                    CurrentStatus.LastDryGatePreparation.LevelsOpeningThirtySeconds = 0;
                    CurrentStatus.LastDryGatePreparation.PreGPS_PolyLevelsOpeningThirtySeconds = 0;
                    CurrentStatus.LastDryGatePreparation.EverySpeed.Value = 0;
                    CurrentStatus.LastDryGatePreparation.StepsPerGPSThirtySeconds = 0;
                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsThirtySeconds = 0;
                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable = false;
                    CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible = false;
                    CurrentStatus.LastDryGatePreparation.GPSStepsThirtySeconds = 0;

                    CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value = 0;
                    CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value = 0;
                    CurrentStatus.LastDryGatePreparation.GateEdgeEditable = false;
                    CurrentStatus.LastDryGatePreparation.GateEdgeVisible = false;

                    CurrentStatus.LastDryGatePreparation.SwathWidth.Value = PatternSwathSwathModel.DryGateSwathWidth.Value;
                    CurrentStatus.LastDryGatePreparation.SwathWidthEditable = true;

                    CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value = ApplicationFlowControlDryGateModel.EstimatedApplicationRateDry.Value * ApplicationFlowControlDryGateModel.EstimatedBaseSpeedDry.Value * PatternSwathSwathModel.DryGateSwathWidth.Value / 600;
                    CurrentStatus.LastDryGatePreparation.EstimatedFlowRateDry.Value = CurrentStatus.LastDryGatePreparation.BaseFlowRateDry.Value;

                    CurrentStatus.LastDryGatePreparation.VRRatesGood = false;
                    CurrentStatus.LastDryGatePreparation.Error = E_DryGateSettingsError.None;
                    break;
            }

            // Update Views
            if (!(lastMaxGPSStepsEditable == CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable &&
                  lastMaxGPSStepsVisible == CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible &&
                  lastGateEdgeEditable == CurrentStatus.LastDryGatePreparation.GateEdgeEditable &&
                  lastGateEdgeVisible == CurrentStatus.LastDryGatePreparation.GateEdgeVisible &&
                  lastSwathWidthEditable == CurrentStatus.LastDryGatePreparation.SwathWidthEditable &&
                  lastGateEdgeOffLeadTime == CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value &&
                  lastGateEdgeOnLeadTime == CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value))
            {
                // Flags the gate-dispersal view when any of the five flags or two lead times
                // differs from the copy stored by the previous call. Lead times are compared with
                // ==, so any change, however small, triggers a refresh.
                CurrentStatus.ViewsNeedsUpdate.ApplicationGateDispersal.SetViewNeedsUpdate();
            }

            // EverySpeed changes are tracked on their own and refresh the single-profile settings
            // view instead.
            if (!(lastESpeed == CurrentStatus.LastDryGatePreparation.EverySpeed.Value))
            {
                // lastESpeed is updated only inside this check; outside it the value already
                // matches, so the effect is the same as updating it every time.
                lastESpeed = CurrentStatus.LastDryGatePreparation.EverySpeed.Value;
                CurrentStatus.ViewsNeedsUpdate.ApplicationDryGateSingleProfileSettings.SetViewNeedsUpdate();
            }

            // The stored copies are written only after both comparisons, so they hold this call's
            // values for the next call; moving them above the checks would make every comparison
            // equal and no view would be flagged.
            lastMaxGPSStepsEditable = CurrentStatus.LastDryGatePreparation.MaxGPSStepsEditable;
            lastMaxGPSStepsVisible = CurrentStatus.LastDryGatePreparation.MaxGPSStepsVisible;
            lastGateEdgeEditable = CurrentStatus.LastDryGatePreparation.GateEdgeEditable;
            lastGateEdgeVisible = CurrentStatus.LastDryGatePreparation.GateEdgeVisible;
            lastSwathWidthEditable = CurrentStatus.LastDryGatePreparation.SwathWidthEditable;
            lastGateEdgeOffLeadTime = CurrentStatus.LastDryGatePreparation.GateEdgeOffLeadTime.Value;
            lastGateEdgeOnLeadTime = CurrentStatus.LastDryGatePreparation.GateEdgeOnLeadTime.Value;
        }       
    }
}
