/*
 * Holds input-device settings: a list of input profiles with a selected index, both kept out of
 * database mapping. It also holds a fixed set of fields that map each physical control to an event
 * type and to actions on press and release. HasDevicesInput and ActiveDevicesInput read the list
 * and the index together, so the list has to be filled before the index selects from it.
 * IndexForDefault returns a position in the same list by matching a flight mode. The control
 * mapping fields only carry defaults, and nothing in this class acts on them.
 */
namespace Fentenor.Model
{
    #region Using

    using Newtonsoft.Json;
    using Fentenor.Enums;

    using Fentenor.Languages;
    using Fentenor.Units;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Text;

    #endregion

    [Serializable()]
	public class DevicesInputModel : BaseSetupObject
    {
        public int DBVersion { get; set; } = 1;
        /// <summary>
        /// NotMapped keeps the list out of database column mapping for frameworks that honour this
        /// attribute, so profiles are not stored as columns of this record.
        /// </summary>
        [NotMapped]
        public List<DevicesInput> DevicesInputList = new List<DevicesInput>();
        /// <summary>
        /// -1 means no profile is selected. Like the list, the index is excluded from mapping, so
        /// the selection is not stored as a column.
        /// </summary>
        [NotMapped]
        public int CurrentDevicesInputIndex = -1;

        /// <summary>
        /// Returns true only when the list exists, has at least one item and the index is zero or
        /// more.
        /// </summary>
        public bool HasDevicesInput()
        {
            return DevicesInputList != null && DevicesInputList.Count > 0 && CurrentDevicesInputIndex >= 0;
        }

        public DevicesInput ActiveDevicesInput()
        {
            if (!HasDevicesInput())
                return null;

            // With three profiles and index 1 this returns the second profile. With index -1 the
            // guard above returns null instead.
            return DevicesInputList[CurrentDevicesInputIndex];
        }

        ///<Summary>Return the Current display Index for the specified default input</Summary>
        public int IndexForDefault(E_FlightMode pDefault)
        {
            // Returns -1 when the list is empty or no profile matches.
            if (DevicesInputList != null)
            {
                // The scan runs from the start, so when several profiles share the same default
                // mode the lowest index wins. A null list skips the loop and also yields -1.
                for (int index = 0; index < DevicesInputList.Count; index++)
                {
                    if (DevicesInputList[index].IsDefaultFor == pDefault)
                    {
                        return index;
                    }
                }
            }
            return -1;
        }


        //button left/right
        public E_MomentaryEvent IncButtonEvent = E_MomentaryEvent.LeftButton;
        /// <summary>
        /// The left button sends the Default action on press and nothing on release. The right
        /// button below pairs RateDecrement with its press.
        /// </summary>
        public E_MomentaryEventAction IncrementInputDown = E_MomentaryEventAction.Default;
        public E_MomentaryEventAction IncrementInputUp = E_MomentaryEventAction.Nothing;

        public E_MomentaryEvent DecButtonEvent = E_MomentaryEvent.RightButton;
        public E_MomentaryEventAction DecrementInputDown = E_MomentaryEventAction.RateDecrement;
        public E_MomentaryEventAction DecrementInputUp = E_MomentaryEventAction.Nothing;
        //Top Hat
        public E_MomentaryEvent TH_UpButtonEvent = E_MomentaryEvent.Disable;
        /// <summary>
        /// The top hat directions, encoder centre, IO1, COM input 1 and flowmeter inputs all start
        /// Disabled with Nothing for press and release. By default, therefore, only the left and
        /// right buttons carry a press action.
        /// </summary>
        public E_MomentaryEventAction TopHatUpInputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction TopHatUpInputUp = E_MomentaryEventAction.Nothing;

        public E_MomentaryEvent TH_DownButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction TopHatDownInputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction TopHatDownInputUp = E_MomentaryEventAction.Nothing;

        public E_MomentaryEvent TH_LeftButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction TopHatLeftInputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction TopHatLeftInputUp = E_MomentaryEventAction.Nothing;

        public E_MomentaryEvent TH_RightButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction TopHatRightInputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction TopHatRightInputUp = E_MomentaryEventAction.Nothing;

        public E_MomentaryEvent TH_CenterButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction TopHatCenterInputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction TopHatCenterInputUp = E_MomentaryEventAction.Nothing;

        public E_MomentaryEvent EncoderCenterButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction EncoderCenterInputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction EncoderCenterInputUp = E_MomentaryEventAction.Nothing;

        //Single button IO1
        public E_MomentaryEvent COMIO1InputButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction COMIO1InputDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction COMIO1InputUp = E_MomentaryEventAction.Nothing;

        //Single button COM-Input1
        public E_MomentaryEvent COMInput1ButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction COMInput1Down = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction COMInput1Up = E_MomentaryEventAction.Nothing;

        //Single button Flowmeter
        public E_MomentaryEvent FlowmeterButtonEvent = E_MomentaryEvent.Disable;
        public E_MomentaryEventAction FlowmeterDown = E_MomentaryEventAction.Nothing;
        public E_MomentaryEventAction FlowmeterUp = E_MomentaryEventAction.Nothing;

        //Encoder buttons
        public E_EncoderEvent OuterKnob = E_EncoderEvent.UpDown;
        /// <summary>
        /// Each encoder knob has one field for turning and one for its push button. The outer knob
        /// turns as UpDown and presses as PressHoldRelease, while the inner knob turns as LeftRight
        /// and presses as Enter.
        /// </summary>
        public E_EncoderEvent ButtonOuterKnob = E_EncoderEvent.PressHoldRelease;

        public E_EncoderEvent InnerKnob = E_EncoderEvent.LeftRight;
        public E_EncoderEvent ButtonInnerKnob = E_EncoderEvent.Enter;

        /// <summary>
        /// The standalone Button defaults to the Back event.
        /// </summary>
        public E_EncoderEvent Button = E_EncoderEvent.Back;
    }
}
