/*
 * Holds USB and error flags as plain public fields with no behaviour: drive presence and mount
 * state, file and firmware update activity, status receipt, and one flag per error kind. Every
 * flag starts false, and the two timestamps start at DateTime.MinValue, the default for an
 * unassigned DateTime field.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{


	[Serializable]
	public class SnifferStatus : BaseObjectNonActive
	{
		//*********************************TEMP DATA    **********************************
		public DateTime LastUSBComm;        //last time we received a response
		public DateTime LastErrorComm;      //show error conditions for a user defined time

		public bool USBDriveIn = false;
		public bool USBDriveMounted = false;

		public bool USBFileOpenUpdating = false;
		public bool USBUpdatingFirmware = false;

		public bool USBStatusReceived = false;


		public bool ErrorUSBInterfaceIO = false;

		public bool ErrorUSBInterfaceMount = false;

		public bool ErrorUSBInterfaceDirectoryCommand = false;

		public bool ErrorUSBInterfaceOpenFile = false;
		public bool ErrorUpdatingFirmwarefromUSB = false;
		public bool ErrorFileWriteASCII = false;
		public bool ErrorFileWriteBin = false;
		public bool ErrorFileCloseASCII = false;
		public bool ErrorFileCloseBin = false;

		public bool ErrorRTCOscillatorPowerWarn = false;

		public bool ErrorStatusReceived = false;

	}


}
