/*
 * Runs one timed pass of the control loop and handles CAN replies for two jobs: sending text
 * commands to the GIU receiver and loading program memory into the IRS, CPS or GIU modules.
 * MainRoutine calls the update, time, function, CAN queue and action handlers in a fixed order,
 * then records how long the pass took. The GIU reply handlers step
 * CurrentStatus.GIUStatus.NovatelCommandState along a path: ack 1 sends the first chunk, each ack
 * 2 sends the next chunk, and when the buffer is empty the command is executed. Ack 3 then ends
 * the exchange, and during a default sequence it queues the next command. The program memory
 * handlers pass replies for the module being loaded to DecodeProgramAck, which advances
 * CurrentStatus.SRecLoading.State and re-enters ElvonorProgramMemoryStateMachine.
 */
using Prism.Events;
using Fentenor.Enums;
using Fentenor.Model;
using System;
using Fentenor.ShapefileReader;
using System.Linq;
using Fentenor.Repository;
using Fentenor.Languages;
using System.Net.Http;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
	public partial class MainControlService : IMainControlService
	{
		/// <summary>
		/// InMainLoop stays true for the whole pass, and the finally block clears it even when a
		/// handler throws.
		/// </summary>
		private void MainRoutine()
		{
			InMainLoop = true;

			try
			{
				// The time since the previous pass started, in milliseconds despite the name. It
				// has to be read before LastMainLoop is overwritten. Example: previous start at
				// 12.000 s and now 12.100 s gives 100.
				double LastMicroSeconds = (DateTime.UtcNow + CurrentStatus.UTCOffset - LastMainLoop).TotalMilliseconds;
				LastMainLoop = DateTime.UtcNow + CurrentStatus.UTCOffset;

				// A fresh FunctionsToRun is created on every pass and the four handlers below
				// share it, so nothing in it carries over to the next pass.
				FunctionsToRun funcToRun = new FunctionsToRun();

				HandleModelUpdates(funcToRun);
				HandleStatusUpdates(funcToRun);
				HandleTimeActions(funcToRun);
				HandleFunctionsToRun(funcToRun);

				bool wasCANMessageReceivedSinceLastLoop;
				// The CAN queue is checked after the update handlers. The device gate setup view
				// is flagged only when at least one message arrived since the last pass.
				_canMessageService.CheckCANQueue(out wasCANMessageReceivedSinceLastLoop);
				if (wasCANMessageReceivedSinceLastLoop)
					CurrentStatus.ViewsNeedsUpdate.DevicesInitialGateSetup.SetViewNeedsUpdate();

				HandleDoActions();
				SetActiveViewData();

				// LastMainLoop now holds this pass's start time, so this value is how long this
				// pass took, also in milliseconds.
				double MicroSeconds =
					(DateTime.UtcNow + CurrentStatus.UTCOffset - LastMainLoop).TotalMilliseconds;

				// Each duty cycle point pairs the period since the previous pass with the busy
				// time of this pass.
				CurrentStatus.SoftwareStatus.AddDutyCyclePoint(new DutyCyclePoint(LastMicroSeconds, MicroSeconds));

				// Keeps the peak pass duration. The diagnostics view is refreshed only when a new
				// peak is set, not on every pass.
				if (MicroSeconds > CurrentStatus.SoftwareStatus.MaxMainRoutine_ms)
				{
					CurrentStatus.SoftwareStatus.MaxMainRoutine_ms = MicroSeconds;
					CurrentStatus.ViewsNeedsUpdate.DiagnosticsSoftware.SetViewNeedsUpdate();
				}
			}
			catch (Exception e)
			{
				throw e;
			}
			finally
			{
				InMainLoop = false;
			}
		}

		public void InitializePoly() { }

		/// <summary>
		/// Wires the CAN receive events for program memory and GIU command acknowledgements to the
		/// handlers below. The handlers receive the raw frame bytes.
		/// </summary>
		public void ProgrammingSpecificConstructorMethod()
		{
			_eventAggregator.GetEvent<CAN_Rx_AIMMSIRSProgramMemoryEvent>().Subscribe(ReceiveAIMMSIRSProgramMemoryEvent);
			_eventAggregator.GetEvent<CAN_Rx_AIMMSCPSProgramMemoryEvent>().Subscribe(ReceiveAIMMSCPSProgramMemoryEvent);
			_eventAggregator.GetEvent<CAN_Rx_GIUProgramMemoryEvent>().Subscribe(ReceiveGIUProgramMemoryEvent);

			_eventAggregator.GetEvent<CAN_Rx_GIUCommandAckEvent>().Subscribe(ReceiveGIUCommandAckEvent);
			_eventAggregator.GetEvent<CAN_Rx_GIUCommandAckWithDataEvent>().Subscribe(ReceiveGIUCommandAckWithDataEvent);
		}

		/// <summary>
		/// Frames are only used while the receiver is in the RxAckedSentUnLogRequestOfRx state; in
		/// any other state they are ignored. Seven-byte frames carry an SBAS log or an elevation
		/// cutoff, eight-byte frames carry one TrackSV entry. C[3] must be 0, and C[4] selects the
		/// kind of entry.
		/// </summary>
		private void ReceiveGIUCommandAckWithDataEvent(byte[] C)
		{
			switch (CurrentStatus.GIUStatus.NovatelCommandState)
			{
				case E_GIUNovatelCommandState.RxAckedSentUnLogRequestOfRx:
					if (C.Length == 7)
					{
						if (C[3] == 0)
						{
							switch (C[4])
							{
								case 1:
									// SBAS system codes 0 to 7 are accepted, except 2. C[6] is
									// kept as the PRN.
									if (C[5] >= 0 && C[5] <= 7 && C[5] != 2)
									{
										GIUStatus status = new GIUStatus();

										status.SBASLogReceived = true;
										status.SBASSystem = (E_SBASSystem)C[5];
										status.SBASprn = C[6];

										// The SBAS log is reported through a new GIUStatus status
										// change rather than by writing to the live status. The
										// state then returns to None, which ends this exchange.
										CurrentStatus.StatusChanges.GIUSBASRx.SetStatusChange(status);
										CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.None;
									}
									break;
								case 2:
									if (C[5] >= 0 && C[5] <= 6)
									{
										GIUStatus status = new GIUStatus();

										// C[6] is read as a two's complement signed byte, so 0 to
										// 127 stay as they are and 128 to 255 become negative.
										// Example: 251 becomes 251 - 256 = -5, and 5 stays 5.
										Int32 EndResult = 0;
										if (C[6] > 127)
										{
											EndResult = C[6] - 256;
										}
										else
										{
											EndResult = C[6];
										}

										// Each constellation's angle goes into its own status
										// change. Only the NAVIC entry returns the state to None,
										// so the earlier constellations' frames leave the exchange
										// open for the next entry.
										switch ((E_Constellation)C[5])
										{
											case E_Constellation.GPS:
												status.ElevAngleGPS = EndResult;
												CurrentStatus.StatusChanges.GIUGPSElevRx.SetStatusChange(status);
												break;

											case E_Constellation.GLONASS:
												status.ElevAngleGLONASS = EndResult;
												CurrentStatus.StatusChanges.GIUGLONASSElevRx.SetStatusChange(status);
												break;

											case E_Constellation.SBAS:
												status.ElevAngleSBAS = EndResult;
												CurrentStatus.StatusChanges.GIUSBASElevRx.SetStatusChange(status);
												break;

											case E_Constellation.Galileo:
												status.ElevAngleGalileo = EndResult;
												CurrentStatus.StatusChanges.GIUGalileoElevRx.SetStatusChange(status);
												break;

											case E_Constellation.BeiDou:
												status.ElevAngleBeiDou = EndResult;
												CurrentStatus.StatusChanges.GIUBeiDouElevRx.SetStatusChange(status);
												break;

											case E_Constellation.QZSS:
												status.ElevAngleQZSS = EndResult;
												CurrentStatus.StatusChanges.GIUQZSSElevRx.SetStatusChange(status);
												break;

											case E_Constellation.NAVIC:
												status.ElevAngleNAVIC = EndResult;
												CurrentStatus.StatusChanges.GIUNAVICElevRx.SetStatusChange(status);
												status.ElevLogReceived = true;
												CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.None;
												break;

										}
									}

									break;
							}
						}
					}
					else if (C.Length == 8)
					{
						if (C[3] == 0)
						{
							switch (C[4])
							{
								// A TrackSV entry is accepted for constellation codes 0 to 6 and a
								// last byte of 1 to 4. It is appended straight to the live
								// TrackSVDataList, and because the state is not changed, repeated
								// frames keep adding entries.
								case 3:
									if (C[5] >= 0 && C[5] <= 6)
									{
										if (C[7] > 0 && C[7] <= 4)
										{
											GIUStatus status = new GIUStatus();
											CurrentStatus.GIUStatus.TrackSVDataList.Add(new TrackSVData(C[5], C[6], C[7]));
										}
									}
									break;
							}
						}
					}
					break;
			}
		}

		/// <summary>
		/// A one-byte acknowledgement code whose meaning depends on the current command state. The
		/// None and RxLogTxUnLog states ignore it.
		/// </summary>
		private void ReceiveGIUCommandAckEvent(byte C)
		{
			switch (CurrentStatus.GIUStatus.NovatelCommandState)
			{
				case E_GIUNovatelCommandState.None:
					break;

				case E_GIUNovatelCommandState.RxLogTxUnLog:
					break;

				case E_GIUNovatelCommandState.RxLogTxUnLogRxAcked:
					// Ack 1 in RxLogTxUnLogRxAcked starts the transfer of the buffered command
					// text.
					if (C == 1)
						SendGIUStringNow();
					break;

				case E_GIUNovatelCommandState.RxAckedSendString:
					// Ack 2 confirms the chunk just sent. Any remaining text is sent next; once
					// the buffer is empty, the command is executed. Example: "ELEVATIONCUTOFF ALL
					// 5" has 21 characters and goes out as chunks of 6, 6, 6 and 3.
					if (C == 2)
					{
						if (CurrentStatus.GIUStatus.CommandString.Count > 0)
						{
							SendGIUStringNow();
						}
						else
						{
							// The state advances and the action flag is cleared only if the
							// execute request is accepted. If it is not, the state stays
							// RxAckedSendString.
							if (_canMessageService.GIUNovatelExecuteCommand(CurrentStatus.GIUStatus.CommandWrite))
							{
								CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSentUnLogRequestOfRx;
								CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();

								if (CurrentStatus.GIUStatus.CommandWrite)
								{
									// While a default sequence is running, CommandWrite and the
									// log received flags are left set. Otherwise they are all
									// cleared, so the next logs must arrive again.
									if (!CurrentStatus.GIUStatus.SettingDefault)
									{
										CurrentStatus.GIUStatus.CommandWrite = false;
										CurrentStatus.GIUStatus.SBASLogReceived = false;
										CurrentStatus.GIUStatus.ElevLogReceived = false;
										CurrentStatus.GIUStatus.TrackSVLogReceived = false;
									}
								}
							}
						}
					}
					break;

				case E_GIUNovatelCommandState.RxAckedSentUnLogRequestOfRx:
					// Ack 3 marks the executed command as finished, and the state returns to None.
					if (C == 3)
					{
						CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.None;

						// During a default sequence, each finished command loads the next one.
						// NovatelDefaultState names the step that just completed. The TrackSVNAVIC
						// step queues the SBAS command and clears SettingDefault, so that
						// command's completion ends the chain. A state not listed in the switch
						// leaves SendString empty.
						if (CurrentStatus.GIUStatus.SettingDefault)
						{
							string SendString = "";

							// The countdown is reset to 6 at every step of the sequence.
							CurrentStatus.GIUStatus.SettingDefaultCountdown = 6;
							switch(CurrentStatus.GIUStatus.NovatelDefaultState)
							{
								case E_NovatelSettingDefaultOrder.SBAS:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.ElevationAll;
									SendString = "ELEVATIONCUTOFF ALL 5";
									break;

								case E_NovatelSettingDefaultOrder.ElevationAll:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.ElevationSBAS;
									SendString = "ELEVATIONCUTOFF SBAS -5";
									break;
								case E_NovatelSettingDefaultOrder.ElevationSBAS:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVGPS;
									SendString = "TRACKSV GPS 0 GOODHEALTH";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVGPS:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVGLONASS;
									SendString = "TRACKSV GLONASS 0 GOODHEALTH";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVGLONASS:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVGalileo;
									SendString = "TRACKSV GALILEO 0 GOODHEALTH";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVGalileo:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVQZSS;
									SendString = "TRACKSV QZSS 0 GOODHEALTH";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVQZSS:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVQZSSMinus198;
									SendString = "TRACKSV QZSS 198 NEVER";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVQZSSMinus198:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVQZSSMinus202;
									SendString = "TRACKSV QZSS 202 NEVER";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVQZSSMinus202:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVBeiDou;
									SendString = "TRACKSV BEIDOU 0 GOODHEALTH";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVBeiDou:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVNAVIC;
									SendString = "TRACKSV NAVIC 0 GOODHEALTH";
									break;
								case E_NovatelSettingDefaultOrder.TrackSVNAVIC:
									CurrentStatus.GIUStatus.NovatelDefaultState = E_NovatelSettingDefaultOrder.TrackSVSBAS;
									CurrentStatus.GIUStatus.SettingDefault = false;
									SendString = "TRACKSV SBAS 0 ANYHEALTH";
									break;
							}

							// The buffer is replaced with the new command's characters.
							// SendGIUStringNow casts each one to a byte, keeping only its low 8
							// bits, so single-byte characters are assumed.
							CurrentStatus.GIUStatus.CommandString.Clear();
							foreach (char V in SendString)
							{
								CurrentStatus.GIUStatus.CommandString.Add(V);
							}

							CurrentStatus.GIUStatus.CommandWrite = true;						
							// Setting RxLogTxUnLog and raising the action restarts the send path
							// for the new command.
							CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxLogTxUnLog;
							CurrentStatus.DoActions.GIU_NovatelAction.SetActionNeeded();
						}
						
					}
					break;
			}
		}

		/// <summary>
		/// Sends at most 6 characters per CAN transfer, passing the count first and padding unused
		/// byte slots with 0. Characters are removed from the buffer only when the transfer is
		/// accepted; if it is refused, the buffer and state stay as they were. An empty buffer
		/// sends nothing. The switch covers 1 to 5 leftover characters.
		/// </summary>
		private void SendGIUStringNow()
		{
			if (CurrentStatus.GIUStatus.CommandString.Count >= 6)
			{
				if (_canMessageService.GIUNovatelStringTransfer(6, (byte)CurrentStatus.GIUStatus.CommandString[0],
																	(byte)CurrentStatus.GIUStatus.CommandString[1],
																	(byte)CurrentStatus.GIUStatus.CommandString[2],
																	(byte)CurrentStatus.GIUStatus.CommandString[3],
																	(byte)CurrentStatus.GIUStatus.CommandString[4],
																	(byte)CurrentStatus.GIUStatus.CommandString[5]))
				{
					// The chunk is dropped and the state set to RxAckedSendString, so the next ack
					// 2 continues with the following chunk.
					CurrentStatus.GIUStatus.CommandString.RemoveRange(0, 6);
					CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSendString;
					CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
				}
			}
			else if (CurrentStatus.GIUStatus.CommandString.Count > 0)
			{
				switch (CurrentStatus.GIUStatus.CommandString.Count)
				{
					case 5:
						if (_canMessageService.GIUNovatelStringTransfer(5, (byte)CurrentStatus.GIUStatus.CommandString[0],
																			(byte)CurrentStatus.GIUStatus.CommandString[1],
																			(byte)CurrentStatus.GIUStatus.CommandString[2],
																			(byte)CurrentStatus.GIUStatus.CommandString[3],
																			(byte)CurrentStatus.GIUStatus.CommandString[4],
																			0))
						{
							CurrentStatus.GIUStatus.CommandString.RemoveRange(0, 5);
							CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSendString;
							CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
						}
						break;

					case 4:
						if (_canMessageService.GIUNovatelStringTransfer(4, (byte)CurrentStatus.GIUStatus.CommandString[0],
																			(byte)CurrentStatus.GIUStatus.CommandString[1],
																			(byte)CurrentStatus.GIUStatus.CommandString[2],
																			(byte)CurrentStatus.GIUStatus.CommandString[3],
																			0, 0))
						{
							CurrentStatus.GIUStatus.CommandString.RemoveRange(0, 4);
							CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSendString;
							CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
						}
						break;

					case 3:
						if (_canMessageService.GIUNovatelStringTransfer(3, (byte)CurrentStatus.GIUStatus.CommandString[0],
																			(byte)CurrentStatus.GIUStatus.CommandString[1],
																			(byte)CurrentStatus.GIUStatus.CommandString[2],
																			0,
																			0, 0))
						{
							CurrentStatus.GIUStatus.CommandString.RemoveRange(0, 3);
							CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSendString;
							CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
						}
						break;

					case 2:
						if (_canMessageService.GIUNovatelStringTransfer(2, (byte)CurrentStatus.GIUStatus.CommandString[0],
																			(byte)CurrentStatus.GIUStatus.CommandString[1],
																			0, 0, 0, 0))
						{
							CurrentStatus.GIUStatus.CommandString.RemoveRange(0, 2);
							CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSendString;
							CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
						}
						break;

					case 1:
						if (_canMessageService.GIUNovatelStringTransfer(1, (byte)CurrentStatus.GIUStatus.CommandString[0],
																			0, 0, 0, 0, 0))
						{
							CurrentStatus.GIUStatus.CommandString.RemoveRange(0, 1);
							CurrentStatus.GIUStatus.NovatelCommandState = E_GIUNovatelCommandState.RxAckedSendString;
							CurrentStatus.DoActions.GIU_NovatelAction.ClearActionNeeded();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Frames shorter than 2 bytes are ignored. A command byte of 0 records the bootloader time
		/// for this module even when it is not being programmed. The frame is decoded only when
		/// this module is the current programming target, so it cannot advance another module's
		/// load. The CPS and GIU handlers below do the same for their modules.
		/// </summary>
		private void ReceiveAIMMSIRSProgramMemoryEvent(byte[] C)
		{
			if (C.Length < 2)
				return;

			if (C[1] == 0)
				CurrentStatus.AIMMSIRSStatus.LastBootLoader = DateTime.UtcNow + CurrentStatus.UTCOffset;

			if (CurrentStatus.SRecLoading.uPToProgram != E_uPToProgram.IRS)
				return;

			DecodeProgramAck(C, E_CANModuleID.AIMMSIRS);
		}

		private void ReceiveAIMMSCPSProgramMemoryEvent(byte[] C)
		{
			if (C.Length < 2)
				return;

			if (C[1] == 0)
				CurrentStatus.AIMMSCPSStatus.LastBootLoader = DateTime.UtcNow + CurrentStatus.UTCOffset;

			if (CurrentStatus.SRecLoading.uPToProgram != E_uPToProgram.CPS)
				return;

			DecodeProgramAck(C, E_CANModuleID.AIMMSCPS);
		}

		private void ReceiveGIUProgramMemoryEvent(byte[] C)
		{
			if (C.Length < 2)
				return;

			if (C[1] == 0)
				CurrentStatus.GIUStatus.LastBootLoader = DateTime.UtcNow + CurrentStatus.UTCOffset;

			if (CurrentStatus.SRecLoading.uPToProgram != E_uPToProgram.GIU)
				return;

			DecodeProgramAck(C, E_CANModuleID.GPSInterfaceUnitGIU);
		}

		/// <summary>
		/// C[1] gives the command type being acknowledged. The state advances only when it is
		/// waiting for that exact reply, and each accepted reply resets Attempt to 0. Any other
		/// reply leaves the state unchanged.
		/// </summary>
		private void DecodeProgramAck(byte[] C, E_CANModuleID ID)
		{
			switch ((E_CANTypeElvonorProgramCommandType)C[1])
			{
				case E_CANTypeElvonorProgramCommandType.GotoBootLoader:
					// Both a normal bootloader entry and a power-on bootloader entry lead on to
					// erasing memory.
					if (CurrentStatus.SRecLoading.State == E_uPProgrammingState.AwaitingResponseToInitBootloader)
					{
						CurrentStatus.SRecLoading.Attempt = 0;
						CurrentStatus.SRecLoading.State = E_uPProgrammingState.SendEraseMemory;
						_loggingService.SaveStatusLog(APP_FALCON, ID.ToString() + " Programming", "BL Ack");
					}
					else if (CurrentStatus.SRecLoading.State == E_uPProgrammingState.AwaitingResponseToRequestPowerOnInBootloader)
					{
						CurrentStatus.SRecLoading.Attempt = 0;
						CurrentStatus.SRecLoading.State = E_uPProgrammingState.SendEraseMemory;
						_loggingService.SaveStatusLog(APP_FALCON, ID.ToString() + " Programming", "Power On BL Ack");
					}
					break;

				case E_CANTypeElvonorProgramCommandType.EraseProgramFlash:
					// The erase succeeds only when C[2] is 0. SRecDataPointer is reset so that
					// writing starts from the first record.
					if (CurrentStatus.SRecLoading.State == E_uPProgrammingState.AwaitingResponseToSendEraseMemory &&
							C[2] == 0)
					{
						CurrentStatus.SRecLoading.Attempt = 0;
						CurrentStatus.SRecLoading.SRecDataPointer = 0;
						CurrentStatus.SRecLoading.State = E_uPProgrammingState.SendProgramData;

						_loggingService.SaveStatusLog(APP_FALCON, ID.ToString() + " Programming", "Erased Ack");
					}
					break;

				case E_CANTypeElvonorProgramCommandType.WriteProgramFlashWord:
					if (CurrentStatus.SRecLoading.State == E_uPProgrammingState.AwaitingResponseToSendProgramData &&
							C[2] == 0)
					{
						// A three-byte reply confirms the current record. A six-byte reply also
						// echoes the low 24 bits of the record address, least significant byte
						// first, and these must match. Example: address 0x012345 must come back as
						// 0x45, 0x23, 0x01. On a mismatch the state keeps waiting.
						if (C.Length == 3)
						{
							CurrentStatus.SRecLoading.Attempt = 0;
							++CurrentStatus.SRecLoading.SRecDataPointer;
							// The percentage uses the pointer after it is incremented, and the
							// cast to double avoids integer division. Example: 50 of 200 records
							// gives 25.
							CurrentStatus.SRecLoading.PercentDone = (CurrentStatus.SRecLoading.SRecDataPointer / (double)CurrentStatus.SRecLoading.SRecDataList.Count) * 100;
							// When the pointer reaches the record count, every record has been
							// confirmed and the final checksum step follows.
							if (CurrentStatus.SRecLoading.SRecDataPointer < CurrentStatus.SRecLoading.SRecDataList.Count)
							{
								CurrentStatus.SRecLoading.State = E_uPProgrammingState.WaitingToSendSubsequentProgram;
							}
							else
							{
								CurrentStatus.SRecLoading.State = E_uPProgrammingState.SendFinalChecksum;
								_loggingService.SaveStatusLog(APP_FALCON, ID.ToString() + " Programming", "Final Data Ack");
							}
						}
						else if (C.Length == 6)
						{
							SRecData SR = CurrentStatus.SRecLoading.SRecDataList[CurrentStatus.SRecLoading.SRecDataPointer];
							byte By1 = (byte)((SR.Address >> 0) & 0xFF);
							byte By2 = (byte)((SR.Address >> 8) & 0xFF);
							byte By3 = (byte)((SR.Address >> 16) & 0xFF);

							if (By1 == C[3] && By2 == C[4] && By3 == C[5])
							{
								CurrentStatus.SRecLoading.Attempt = 0;
								++CurrentStatus.SRecLoading.SRecDataPointer;
								CurrentStatus.SRecLoading.PercentDone = (CurrentStatus.SRecLoading.SRecDataPointer / (double)CurrentStatus.SRecLoading.SRecDataList.Count) * 100;
								if (CurrentStatus.SRecLoading.SRecDataPointer < CurrentStatus.SRecLoading.SRecDataList.Count)
								{
									CurrentStatus.SRecLoading.State = E_uPProgrammingState.WaitingToSendSubsequentProgram;
								}
								else
								{
									CurrentStatus.SRecLoading.State = E_uPProgrammingState.SendFinalChecksum;
									_loggingService.SaveStatusLog(APP_FALCON, ID.ToString() + " Programming", "Final Data Ack");
								}
							}
						}
					}
					break;

				case E_CANTypeElvonorProgramCommandType.GoRunProgram:
					// The reply to the jump command ends the load in Finished.
					if (CurrentStatus.SRecLoading.State == E_uPProgrammingState.AwaitingResponseToSendJumpProgram)
					{
						CurrentStatus.SRecLoading.State = E_uPProgrammingState.Finished;
						_loggingService.SaveStatusLog(APP_FALCON, ID.ToString() + " Programming", "Jumped Program");
					}
					break;
			}

			// After any reply, the state machine runs again unless the state is Finished, Idle,
			// Disabled or None. This lets a newly reached state be acted on within the same event
			// call.
			if (CurrentStatus.SRecLoading.State != E_uPProgrammingState.Finished && 
					CurrentStatus.SRecLoading.State != E_uPProgrammingState.Idle && 
					CurrentStatus.SRecLoading.State != E_uPProgrammingState.Disabled &&
					CurrentStatus.SRecLoading.State != E_uPProgrammingState.None)
				ElvonorProgramMemoryStateMachine();
		}
	}
}
