/*
 * Describes one input profile: for each physical input it stores which momentary event the input
 * raises and which action runs in its Down and Up states, plus five encoder event assignments. A
 * profile also carries a description and the flight mode it is the default for. Copy builds a new
 * profile field by field from an existing one. The two checker methods scan the stored assignments
 * and report whether particular event or action values all appear somewhere in the profile, on any
 * input.
 */
using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
    [Serializable]
    public class DevicesInput:BaseSetupObject
    {
        /// <summary>
        /// Free text set by the two-argument constructor; empty for a profile made with the
        /// parameterless one.
        /// </summary>
        public string DevicesInputDescription = "";
        public E_FlightMode IsDefaultFor = E_FlightMode.Setup;

        /// <summary>
        /// Each input is configured by three fields in this order: the event it raises, the action
        /// for its Down state and the action for its Up state. By default only the increment and
        /// decrement inputs do anything, raising MomButton1 and MomButton2 with Increment and
        /// Decrement on Down.
        /// </summary>
        public E_MomentaryEvent IncButtonEvent = E_MomentaryEvent.MomButton1;
        public E_MomentaryEventAction IncrementInputDown = E_MomentaryEventAction.Increment;
        public E_MomentaryEventAction IncrementInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent DecButtonEvent = E_MomentaryEvent.MomButton2;
        public E_MomentaryEventAction DecrementInputDown = E_MomentaryEventAction.Decrement;
        public E_MomentaryEventAction DecrementInputUp = E_MomentaryEventAction.NoAction;

        /// <summary>
        /// The top-hat, encoder-centre, COM and flowmeter inputs start with no event and no
        /// actions.
        /// </summary>
        public E_MomentaryEvent TH_UpButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction TopHatUpInputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction TopHatUpInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent TH_DownButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction TopHatDownInputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction TopHatDownInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent TH_LeftButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction TopHatLeftInputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction TopHatLeftInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent TH_RightButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction TopHatRightInputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction TopHatRightInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent TH_CenterButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction TopHatCenterInputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction TopHatCenterInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent EncoderCenterButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction EncoderCenterInputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction EncoderCenterInputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent COMIO1InputButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction COMIO1InputDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction COMIO1InputUp = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent COMInput1ButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction COMInput1Down = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction COMInput1Up = E_MomentaryEventAction.NoAction;

        public E_MomentaryEvent FlowmeterButtonEvent = E_MomentaryEvent.None;
        public E_MomentaryEventAction FlowmeterDown = E_MomentaryEventAction.NoAction;
        public E_MomentaryEventAction FlowmeterUp = E_MomentaryEventAction.NoAction;

        /// <summary>
        /// Encoder event assignments; both knob button fields default to
        /// ButtonChangedCC_PressureReg and Button defaults to None. None of these five fields is
        /// examined by FalconFlowTrimSet or TLEGInputsSet.
        /// </summary>
        public E_EncoderEvent OuterKnob = E_EncoderEvent.ChangedCC_PressureReg;
        public E_EncoderEvent ButtonOuterKnob = E_EncoderEvent.ButtonChangedCC_PressureReg;
        public E_EncoderEvent InnerKnob = E_EncoderEvent.ChangedCC_FlightLineCounter;
        public E_EncoderEvent ButtonInnerKnob = E_EncoderEvent.ButtonChangedCC_PressureReg;
        public E_EncoderEvent Button = E_EncoderEvent.None;
        /// <summary>
        /// Leaves every field at its declared default; Copy starts from this before overwriting
        /// each field.
        /// </summary>
        public DevicesInput()
        {
            
        }

        /// <summary>
        /// Sets only the description and default flight mode; all event and action fields keep
        /// their declared defaults.
        /// </summary>
        public DevicesInput(string pDescription, E_FlightMode pDefault)
        {
            DevicesInputDescription = pDescription;
            IsDefaultFor = pDefault;
        }

        /// <summary>
        /// Builds a new profile and assigns every field declared in this class from Source, one by
        /// one; a field added to the class must also be added here, or copies will carry its
        /// default instead. A null Source throws NullReferenceException at the first read.
        /// </summary>
        public static DevicesInput Copy(DevicesInput Source)
        {
            DevicesInput NewInputObject = new DevicesInput();
            NewInputObject.DevicesInputDescription = Source.DevicesInputDescription;
            NewInputObject.IsDefaultFor = Source.IsDefaultFor;
            NewInputObject.IncButtonEvent = Source.IncButtonEvent;
            NewInputObject.IncrementInputDown = Source.IncrementInputDown;
            NewInputObject.IncrementInputUp = Source.IncrementInputUp;

            NewInputObject.DecButtonEvent = Source.DecButtonEvent;
            NewInputObject.DecrementInputDown = Source.DecrementInputDown;
            NewInputObject.DecrementInputUp = Source.DecrementInputUp;

            NewInputObject.TH_UpButtonEvent = Source.TH_UpButtonEvent;
            NewInputObject.TopHatUpInputDown = Source.TopHatUpInputDown;
            NewInputObject.TopHatUpInputUp = Source.TopHatUpInputUp;

            NewInputObject.TH_DownButtonEvent = Source.TH_DownButtonEvent;
            NewInputObject.TopHatDownInputDown = Source.TopHatDownInputDown;
            NewInputObject.TopHatDownInputUp = Source.TopHatDownInputUp;

            NewInputObject.TH_LeftButtonEvent = Source.TH_LeftButtonEvent;
            NewInputObject.TopHatLeftInputDown = Source.TopHatLeftInputDown;
            NewInputObject.TopHatLeftInputUp = Source.TopHatLeftInputUp;

            NewInputObject.TH_RightButtonEvent = Source.TH_RightButtonEvent;
            NewInputObject.TopHatRightInputDown = Source.TopHatRightInputDown;
            NewInputObject.TopHatRightInputUp = Source.TopHatRightInputUp;

            NewInputObject.TH_CenterButtonEvent = Source.TH_CenterButtonEvent;
            NewInputObject.TopHatCenterInputDown = Source.TopHatCenterInputDown;
            NewInputObject.TopHatCenterInputUp = Source.TopHatCenterInputUp;

            NewInputObject.EncoderCenterButtonEvent = Source.EncoderCenterButtonEvent;
            NewInputObject.EncoderCenterInputDown = Source.EncoderCenterInputDown;
            NewInputObject.EncoderCenterInputUp = Source.EncoderCenterInputUp;

            NewInputObject.COMIO1InputButtonEvent = Source.COMIO1InputButtonEvent;
            NewInputObject.COMIO1InputDown = Source.COMIO1InputDown;
            NewInputObject.COMIO1InputUp = Source.COMIO1InputUp;

            NewInputObject.COMInput1ButtonEvent = Source.COMInput1ButtonEvent;
            NewInputObject.COMInput1Down = Source.COMInput1Down;
            NewInputObject.COMInput1Up = Source.COMInput1Up;

            NewInputObject.FlowmeterButtonEvent = Source.FlowmeterButtonEvent;
            NewInputObject.FlowmeterDown = Source.FlowmeterDown;
            NewInputObject.FlowmeterUp = Source.FlowmeterUp;

            NewInputObject.OuterKnob = Source.OuterKnob;
            NewInputObject.ButtonOuterKnob = Source.ButtonOuterKnob;
            NewInputObject.InnerKnob = Source.InnerKnob;
            NewInputObject.ButtonInnerKnob = Source.ButtonInnerKnob;
            NewInputObject.Button = Source.Button;

            return NewInputObject;
        }

        /// <summary>
        /// Looks at the twenty Down and Up action fields of the ten inputs from increment through
        /// COMInput1 for the BoomInc and BoomDec actions, and returns true only when both are
        /// found.
        /// </summary>
        public bool FalconFlowTrimSet()
        {
            bool OKEvents = false;
            bool OKActions = false;
            // OKActions becomes true when any of those twenty fields holds BoomInc.
            if (this.IncrementInputDown == E_MomentaryEventAction.BoomInc ||
                this.IncrementInputUp == E_MomentaryEventAction.BoomInc ||
                this.DecrementInputDown == E_MomentaryEventAction.BoomInc ||
                this.DecrementInputUp == E_MomentaryEventAction.BoomInc ||
                this.TopHatUpInputDown == E_MomentaryEventAction.BoomInc ||
                this.TopHatUpInputUp == E_MomentaryEventAction.BoomInc ||
                this.TopHatDownInputDown == E_MomentaryEventAction.BoomInc ||
                this.TopHatDownInputUp == E_MomentaryEventAction.BoomInc ||
                this.TopHatLeftInputDown == E_MomentaryEventAction.BoomInc ||
                this.TopHatLeftInputUp == E_MomentaryEventAction.BoomInc ||
                this.TopHatRightInputDown == E_MomentaryEventAction.BoomInc ||
                this.TopHatRightInputUp == E_MomentaryEventAction.BoomInc ||
                this.TopHatCenterInputDown == E_MomentaryEventAction.BoomInc ||
                this.TopHatCenterInputUp == E_MomentaryEventAction.BoomInc ||
                this.EncoderCenterInputDown == E_MomentaryEventAction.BoomInc ||
                this.EncoderCenterInputUp == E_MomentaryEventAction.BoomInc ||
                this.COMIO1InputDown == E_MomentaryEventAction.BoomInc ||
                this.COMIO1InputUp == E_MomentaryEventAction.BoomInc ||
                this.COMInput1Down == E_MomentaryEventAction.BoomInc ||
                this.COMInput1Up == E_MomentaryEventAction.BoomInc)
                OKActions = true;
            // OKEvents becomes true when any of them holds BoomDec. A profile with BoomInc on the
            // top-hat up Down state and BoomDec on the top-hat down Down state returns true, while
            // one with only BoomInc returns false; one field cannot satisfy both, since it holds a
            // single value.
            if (this.IncrementInputDown == E_MomentaryEventAction.BoomDec ||
                this.IncrementInputUp == E_MomentaryEventAction.BoomDec||
                this.DecrementInputDown == E_MomentaryEventAction.BoomDec||
                this.DecrementInputUp == E_MomentaryEventAction.BoomDec||
                this.TopHatUpInputDown == E_MomentaryEventAction.BoomDec||
                this.TopHatUpInputUp == E_MomentaryEventAction.BoomDec||
                this.TopHatDownInputDown == E_MomentaryEventAction.BoomDec||
                this.TopHatDownInputUp == E_MomentaryEventAction.BoomDec||
                this.TopHatLeftInputDown == E_MomentaryEventAction.BoomDec||
                this.TopHatLeftInputUp == E_MomentaryEventAction.BoomDec||
                this.TopHatRightInputDown == E_MomentaryEventAction.BoomDec||
                this.TopHatRightInputUp == E_MomentaryEventAction.BoomDec||
                this.TopHatCenterInputDown == E_MomentaryEventAction.BoomDec||
                this.TopHatCenterInputUp == E_MomentaryEventAction.BoomDec||
                this.EncoderCenterInputDown == E_MomentaryEventAction.BoomDec||
                this.EncoderCenterInputUp == E_MomentaryEventAction.BoomDec||
                this.COMIO1InputDown == E_MomentaryEventAction.BoomDec||
                this.COMIO1InputUp == E_MomentaryEventAction.BoomDec||
                this.COMInput1Down == E_MomentaryEventAction.BoomDec||
                this.COMInput1Up == E_MomentaryEventAction.BoomDec)
                OKEvents = true;

            return (OKActions && OKEvents);
        }

        /// <summary>
        /// Checks that a fixed set of momentary events and actions each appear somewhere in the
        /// profile. Events are looked for across all eleven event fields, including the flowmeter
        /// one, and actions across all twenty-two Down and Up action fields, including the
        /// flowmeter pair. The result is a conjunction, so one missing item makes it false.
        /// </summary>
        public bool TLEGInputsSet(bool SecurityRequired)
        {
            bool OKAdd = false;
            bool OKSubtract = false;
            bool OKTurn = false;
            bool OKMode = false;
            bool OKViewTiles = false;
            bool OKViewsSecure = false;
            
            // OKAdd is true when at least one input raises MomButton4.
            if(IncButtonEvent == E_MomentaryEvent.MomButton4 ||
                DecButtonEvent == E_MomentaryEvent.MomButton4 ||
                TH_UpButtonEvent == E_MomentaryEvent.MomButton4 ||
                TH_DownButtonEvent == E_MomentaryEvent.MomButton4 ||
                TH_LeftButtonEvent == E_MomentaryEvent.MomButton4 ||
                TH_RightButtonEvent == E_MomentaryEvent.MomButton4 ||
                TH_CenterButtonEvent == E_MomentaryEvent.MomButton4 ||
                EncoderCenterButtonEvent == E_MomentaryEvent.MomButton4 ||
                COMIO1InputButtonEvent == E_MomentaryEvent.MomButton4 ||
                COMInput1ButtonEvent == E_MomentaryEvent.MomButton4 ||
                    FlowmeterButtonEvent==E_MomentaryEvent.MomButton4)
                OKAdd = true;
            // OKSubtract is true when at least one input raises MomButton5.
            if (IncButtonEvent == E_MomentaryEvent.MomButton5 ||
                DecButtonEvent == E_MomentaryEvent.MomButton5 ||
                TH_UpButtonEvent == E_MomentaryEvent.MomButton5 ||
                TH_DownButtonEvent == E_MomentaryEvent.MomButton5 ||
                TH_LeftButtonEvent == E_MomentaryEvent.MomButton5 ||
                TH_RightButtonEvent == E_MomentaryEvent.MomButton5 ||
                TH_CenterButtonEvent == E_MomentaryEvent.MomButton5 ||
                EncoderCenterButtonEvent == E_MomentaryEvent.MomButton5 ||
                COMIO1InputButtonEvent == E_MomentaryEvent.MomButton5 ||
                COMInput1ButtonEvent == E_MomentaryEvent.MomButton5||
                    FlowmeterButtonEvent == E_MomentaryEvent.MomButton5)
                OKSubtract = true;
            // MomButton6 is only searched for when SecurityRequired is true; otherwise
            // OKViewsSecure stays false and is left out of the result below.
            if(SecurityRequired)
            {
                if (IncButtonEvent == E_MomentaryEvent.MomButton6 ||
                    DecButtonEvent == E_MomentaryEvent.MomButton6 ||
                    TH_UpButtonEvent == E_MomentaryEvent.MomButton6 ||
                    TH_DownButtonEvent == E_MomentaryEvent.MomButton6 ||
                    TH_LeftButtonEvent == E_MomentaryEvent.MomButton6 ||
                    TH_RightButtonEvent == E_MomentaryEvent.MomButton6 ||
                    TH_CenterButtonEvent == E_MomentaryEvent.MomButton6 ||
                    EncoderCenterButtonEvent == E_MomentaryEvent.MomButton6 ||
                    COMIO1InputButtonEvent == E_MomentaryEvent.MomButton6 ||
                    COMInput1ButtonEvent == E_MomentaryEvent.MomButton6 ||
                    FlowmeterButtonEvent == E_MomentaryEvent.MomButton6)
                    OKViewsSecure = true;
            }
            // OKTurn is true when any Down or Up action of any input is NUDAdd.
            if (IncrementInputDown == E_MomentaryEventAction.NUDAdd ||
                IncrementInputUp == E_MomentaryEventAction.NUDAdd ||
                DecrementInputDown == E_MomentaryEventAction.NUDAdd ||
                DecrementInputUp == E_MomentaryEventAction.NUDAdd ||
                TopHatUpInputDown == E_MomentaryEventAction.NUDAdd ||
                TopHatUpInputUp == E_MomentaryEventAction.NUDAdd ||
                TopHatDownInputDown == E_MomentaryEventAction.NUDAdd ||
                TopHatDownInputUp == E_MomentaryEventAction.NUDAdd ||
                TopHatLeftInputDown == E_MomentaryEventAction.NUDAdd ||
                TopHatLeftInputUp == E_MomentaryEventAction.NUDAdd ||
                TopHatRightInputDown == E_MomentaryEventAction.NUDAdd ||
                TopHatRightInputUp == E_MomentaryEventAction.NUDAdd ||
                TopHatCenterInputDown == E_MomentaryEventAction.NUDAdd ||
                TopHatCenterInputUp == E_MomentaryEventAction.NUDAdd ||
                EncoderCenterInputDown == E_MomentaryEventAction.NUDAdd ||
                EncoderCenterInputUp == E_MomentaryEventAction.NUDAdd ||
                COMIO1InputDown == E_MomentaryEventAction.NUDAdd ||
                COMIO1InputUp == E_MomentaryEventAction.NUDAdd ||
                COMInput1Down == E_MomentaryEventAction.NUDAdd||
                COMInput1Up == E_MomentaryEventAction.NUDAdd||
                FlowmeterDown == E_MomentaryEventAction.NUDAdd||
                FlowmeterUp == E_MomentaryEventAction.NUDAdd)
                OKTurn = true;
            // OKMode is true when any Down or Up action of any input is NUDSubtract.
            if (IncrementInputDown == E_MomentaryEventAction.NUDSubtract ||
                IncrementInputUp == E_MomentaryEventAction.NUDSubtract ||
                DecrementInputDown == E_MomentaryEventAction.NUDSubtract ||
                DecrementInputUp == E_MomentaryEventAction.NUDSubtract ||
                TopHatUpInputDown == E_MomentaryEventAction.NUDSubtract ||
                TopHatUpInputUp == E_MomentaryEventAction.NUDSubtract ||
                TopHatDownInputDown == E_MomentaryEventAction.NUDSubtract ||
                TopHatDownInputUp == E_MomentaryEventAction.NUDSubtract ||
                TopHatLeftInputDown == E_MomentaryEventAction.NUDSubtract ||
                TopHatLeftInputUp == E_MomentaryEventAction.NUDSubtract ||
                TopHatRightInputDown == E_MomentaryEventAction.NUDSubtract ||
                TopHatRightInputUp == E_MomentaryEventAction.NUDSubtract ||
                TopHatCenterInputDown == E_MomentaryEventAction.NUDSubtract ||
                TopHatCenterInputUp == E_MomentaryEventAction.NUDSubtract ||
                EncoderCenterInputDown == E_MomentaryEventAction.NUDSubtract ||
                EncoderCenterInputUp == E_MomentaryEventAction.NUDSubtract ||
                COMIO1InputDown == E_MomentaryEventAction.NUDSubtract ||
                COMIO1InputUp == E_MomentaryEventAction.NUDSubtract ||
                COMInput1Down == E_MomentaryEventAction.NUDSubtract || 
                COMInput1Up == E_MomentaryEventAction.NUDSubtract||
                FlowmeterDown == E_MomentaryEventAction.NUDSubtract||
                FlowmeterUp == E_MomentaryEventAction.NUDSubtract)
                 OKMode = true;
            // OKViewTiles is true when at least one input raises MomButton7.
            if (IncButtonEvent == E_MomentaryEvent.MomButton7 ||
                DecButtonEvent == E_MomentaryEvent.MomButton7 ||
                TH_UpButtonEvent == E_MomentaryEvent.MomButton7 ||
                TH_DownButtonEvent == E_MomentaryEvent.MomButton7 ||
                TH_LeftButtonEvent == E_MomentaryEvent.MomButton7 ||
                TH_RightButtonEvent == E_MomentaryEvent.MomButton7 ||
                TH_CenterButtonEvent == E_MomentaryEvent.MomButton7 ||
                EncoderCenterButtonEvent == E_MomentaryEvent.MomButton7 ||
                COMIO1InputButtonEvent == E_MomentaryEvent.MomButton7 ||
                COMInput1ButtonEvent == E_MomentaryEvent.MomButton7||
                FlowmeterButtonEvent == E_MomentaryEvent.MomButton7)
                OKViewTiles = true;
            // Worked case: inputs raising MomButton4, 5 and 7, with NUDAdd and NUDSubtract
            // assigned to any actions, give true when SecurityRequired is false but false when it
            // is true, until some input also raises MomButton6. One input can supply both an event
            // and an action, since events and actions are stored in separate fields.
            if (SecurityRequired)
            {
                return(OKViewsSecure && OKAdd && OKSubtract && OKTurn && OKMode && OKViewTiles);
            }
            else
            {
                return (OKAdd && OKSubtract && OKTurn && OKMode && OKViewTiles);
            }
        }
    }
}
