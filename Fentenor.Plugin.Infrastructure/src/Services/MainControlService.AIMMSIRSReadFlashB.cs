/*
 * Reads section B of the sensor's data flash one 16-bit word at a time. Each accepted reply is
 * stored, decoded into a setting or a calibration float, and answered by a request for the next
 * address until the last address for the sensor type is reached. The read pointer in the shared
 * status object orders the exchange. Words must arrive in address order because each calibration
 * float is built from two consecutive words. The sensor type selects both the address layout and
 * which calibration tables are filled.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Fentenor.CloudAPIEngine;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Timer = System.Threading.Timer;

namespace  Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
private void ReceiveAIMMSIRSReadFlashBWord(byte[] C)
		{
			if (C.Length != 5) return;
			// Little-endian address from bytes 1 and 2, so it spans 0 to 65535; byte 0 is not
			// examined here.
			int iAddress = C[1] + (C[2] << 8);

			// A word is accepted only if its address matches the read pointer. The increment after
			// the match moves the pointer to the next address, which is then requested below.
			if (iAddress != CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer) return;
			CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer++;

			const int firstCalibrationAddress = 10;
			bool isSiliconSensing = CurrentStatus.AIMMSIRSStatus.SensorType == E_IMUSensorType.SiliconSensing;
			// Calibration floats run from address 10 up to the checksum word: 10 to 165 gives 78
			// floats for other sensors, and 10 to 225 gives 108 for Silicon Sensing.
			int checksumAddress = isSiliconSensing ? 226 : 166;
			int lastAddress = isSiliconSensing ? 229 : 167;

			int iData = C[3] + (C[4] << 8);
			CurrentStatus.AIMMSIRSStatus.FlashBIntArray[iAddress] = iData;
			// Records the time of this accepted word, with the status's UTC offset added.
			CurrentStatus.AIMMSIRSStatus.MemorySectionBReadRequestStart = DateTime.UtcNow + CurrentStatus.UTCOffset;

			// Only three words are decoded into named settings, and their addresses come from the
			// enum that matches the sensor type.
			if(isSiliconSensing)
				switch (iAddress)
				{
					case (int)E_IMU_IRS_SILICON_SENSING_DFLASH_SECT_B.CAN_Broadcast_On:
						CurrentStatus.AIMMSIRSStatus.CAN_Broadcast_On = iData > 0;
						break;
					case (int)E_IMU_IRS_SILICON_SENSING_DFLASH_SECT_B.Bdcast_Period:
						CurrentStatus.AIMMSIRSStatus.BDCast_Period = iData;
						break;
					case (int)E_IMU_IRS_SILICON_SENSING_DFLASH_SECT_B.FILTER_FREQ:
						CurrentStatus.AIMMSIRSStatus.FILTER_FREQ = iData;
						break;
				}
			else
				switch (iAddress)
				{
					case (int)E_IMU_IRS_MTi_DFLASH_SECT_B.CAN_Broadcast_On:
						CurrentStatus.AIMMSIRSStatus.CAN_Broadcast_On = iData > 0;
						break;
					case (int)E_IMU_IRS_MTi_DFLASH_SECT_B.Bdcast_Period:
						CurrentStatus.AIMMSIRSStatus.BDCast_Period = iData;
						break;
					case (int)E_IMU_IRS_MTi_DFLASH_SECT_B.FILTER_FREQ:
						CurrentStatus.AIMMSIRSStatus.FILTER_FREQ = iData;
						break;
				}

			if (iAddress == checksumAddress)
			{
				// The computation runs before DF_Chksum is assigned, so the received checksum word
				// is stored only after it.
				CurrentStatus.AIMMSIRSStatus.ComputeReceivedCheckSum();
				CurrentStatus.AIMMSIRSStatus.DF_Chksum = iData & 0xffff;
			}
			else if (iAddress >= firstCalibrationAddress && iAddress < checksumAddress)
			{
				// Each float is sent as two words: low half at the even address, high half at the odd one.
				if ((iAddress - firstCalibrationAddress) % 2 == 0)
				{
					CurrentStatus.AIMMSIRSStatus.FloatByteTemp[1] = C[4];
					CurrentStatus.AIMMSIRSStatus.FloatByteTemp[0] = C[3];
				}
				else
				{
					CurrentStatus.AIMMSIRSStatus.FloatByteTemp[3] = C[4];
					CurrentStatus.AIMMSIRSStatus.FloatByteTemp[2] = C[3];
					// Address 13 gives float index (13 - 10) / 2 = 1. The low half is still in
					// FloatByteTemp from the previous word, which the read pointer guarantees was
					// address 12.
					StoreAIMMSIRSCalibrationValue(isSiliconSensing, (iAddress - firstCalibrationAddress) / 2,
						BitConverter.ToSingle(CurrentStatus.AIMMSIRSStatus.FloatByteTemp, 0));
				}
			}

			if (iAddress + 1 <= lastAddress)
			{
				// The pointer has already been incremented, so this requests address iAddress + 1.
				_canMessageService.ElvonorRequestIRSFlashBMemory(CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer);
			}
			else
			{
				CurrentStatus.AIMMSIRSStatus.MemorySectionBReceived = true;
				CurrentStatus.StatusChanges.AIMMSIRSSectionBReceived.SetStatusChange();
				// A decoded address is never negative, so -1 matches no reply and further words
				// are ignored until the pointer is reset.
				CurrentStatus.AIMMSIRSStatus.MemorySectionBReadPointer = -1;
			}
		}

		/// <summary>
		/// Maps a float index to a table and entry. For other sensors there are six axis tables, so
		/// index 65 is past 60; rest 5 gives table 1, entry 2, which is CAL_MU_2[2]. Indices past
		/// the sixth MU/ETA table match no case and are dropped.
		/// </summary>
		private void StoreAIMMSIRSCalibrationValue(bool isSiliconSensing, int floatIndex, float value)
		{
			var status = CurrentStatus.AIMMSIRSStatus;
			// Ten-entry axis tables come first, followed by the three-entry MU and ETA tables.
			int axisTableCount = isSiliconSensing ? 9 : 6;
			if (floatIndex < axisTableCount * 10)
			{
				// Index 23 lands in table 2 at entry 3.
				int entry = floatIndex % 10;
				if (isSiliconSensing)
					switch (floatIndex / 10)
					{
						case 0: status.CAL_ORX_AX[entry] = value; break;
						case 1: status.CAL_ORX_AY[entry] = value; break;
						case 2: status.CAL_ORX_GYRO[entry] = value; break;
						case 3: status.CAL_ORY_AX[entry] = value; break;
						case 4: status.CAL_ORY_AY[entry] = value; break;
						case 5: status.CAL_ORY_GYRO[entry] = value; break;
						case 6: status.CAL_ORZ_AX[entry] = value; break;
						case 7: status.CAL_ORZ_AY[entry] = value; break;
						case 8: status.CAL_ORZ_GYRO[entry] = value; break;
					}
				else
					switch (floatIndex / 10)
					{
						case 0: status.CAL_A_X[entry] = value; break;
						case 1: status.CAL_A_Y[entry] = value; break;
						case 2: status.CAL_A_Z[entry] = value; break;
						case 3: status.CAL_GYRO_P[entry] = value; break;
						case 4: status.CAL_GYRO_Q[entry] = value; break;
						case 5: status.CAL_GYRO_R[entry] = value; break;
					}
			}
			else
			{
				int rest = floatIndex - axisTableCount * 10;
				int entry = rest % 3;
				switch (rest / 3)
				{
					case 0: status.CAL_MU_1[entry] = value; break;
					case 1: status.CAL_MU_2[entry] = value; break;
					case 2: status.CAL_MU_3[entry] = value; break;
					case 3: status.CAL_ETA_1[entry] = value; break;
					case 4: status.CAL_ETA_2[entry] = value; break;
					case 5: status.CAL_ETA_3[entry] = value; break;
				}
			}
		}
	}
}
