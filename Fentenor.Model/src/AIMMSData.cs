using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Fentenor.Model
{
    [Serializable()]
    public class AIMMSData : BaseObjectNonActive
    {
        private SLDouble _remainingSecondsLeg1;
        private SLDouble _remainingSecondsLeg2;
        private int _samplesLeg1;
        private SLDouble _averageAltitudeLeg1;
        private SLDouble _averageHeadingLeg1;
        /// <summary>
        /// Unit Type: E_ValueUnitTypes.e_ValueUnitType_KPH
        /// </summary>
        private double _averageSpeedkphLeg1;
        private int _samplesLeg2;
        private SLDouble _averageAltitudeLeg2;
        private SLDouble _averageHeadingLeg2;
        /// <summary>
        /// Unit Type: E_ValueUnitTypes.e_ValueUnitType_KPH
        /// </summary>
        private double _averageSpeedkphLeg2;

        /// <summary>
        /// Channels are both good and we have new vaules
        /// </summary>
        /// <returns></returns>
        public bool HeartBeating()
        {
            return HeartBeatingAircraftStatus && HeartBeatingMET;
        }

        public SLDouble AIMMSWindInstantaneousSource()
        {
            if (WindFlowVectorEast == null || WindFlowVectorNorth == null) throw new InvalidOperationException("Wind flow vectors are not initialized.");

            // Atan2(east, north) gives the bearing the wind blows toward, measured clockwise from
            // north. Adding pi turns it into the direction the wind comes from. For example, east
            // 0 and north -10 gives Atan2 = pi, plus pi is 2pi, which normalizes to 0, meaning
            // wind from the north.
            return new SLDouble(TranslationSource.Instance[$"Application_Name_AIMMSWindSource"], TrackingData.NormalizeRadians(Math.Atan2(WindFlowVectorEast.Value, WindFlowVectorNorth.Value) + Math.PI), E_ValueUnitTypes.e_ValueUnitType_Radians);
        }
        public SLDouble AIMMSWindInstantaneousSpeed()
        {
            // This is the magnitude of the horizontal vector only; the down component is ignored.
            // East 6 and north 8 gives a speed of 10 kph.
            return new SLDouble(TranslationSource.Instance[$"Application_Name_AIMMSWindSpeed"], Math.Pow(((WindFlowVectorNorth.Value * WindFlowVectorNorth.Value) + (WindFlowVectorEast.Value * WindFlowVectorEast.Value)), 0.5), E_ValueUnitTypes.e_ValueUnitType_KPH);
        }

        /// <summary>
        /// The time that the last AIMMS met packet has been recieved.  This is used to determin if the channel is valid.
        /// </summary>
        public DateTime LastAIMMSMET { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// The time that the last AIMMS status/data packet has been recieved.  This is used to determin if the channel is valid.
        /// </summary>
        public DateTime LastAIMMSAircraftStatus { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// /// The time that the last leg has been aquired.  This is used for the timer.
        /// </summary>
        public DateTime CurrentLegStartTime { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;

        /// <summary>
        /// The remaining seconds from the monitors point of view.
        /// </summary>        
        public SLDouble RemainingSecondsLeg1
        {
            get
            {
                return _remainingSecondsLeg1;
            }
        }

        /// <summary>
        /// The remaining seconds from the monitors point of view.
        /// </summary>        
        public SLDouble RemainingSecondsLeg2
        {
            get
            {
                return _remainingSecondsLeg2;
            }
        }

        /// <summary>
        /// The number samples that was used to calculate leg 1 captured values.  This is used to calculate what values are used, in what capture state. 
        /// </summary>
        public int SamplesLeg1
        {
            get
            {
                return _samplesLeg1;
            }
        }
        /// <summary>
        /// The average altitude of leg 1 from the minitors point of view.
        /// </summary>
        public SLDouble AverageAltitudeLeg1
        {
            get
            {
                return _averageAltitudeLeg1;
            }
        }

        /// <summary>
        /// The average heading of leg 1 from the minitors point of view.
        /// </summary>
        public SLDouble AverageHeadingLeg1
        {
            get
            {
                return _averageHeadingLeg1;
            }
        }

        /// <summary>
        /// The average speed of leg 1 from the minitors point of view.
        /// Unit Type: E_ValueUnitTypes.e_ValueUnitType_KPH
        /// </summary>
        public double AverageSpeedkphLeg1
        {
            get
            {
                return _averageSpeedkphLeg1;
            }
        }
        /// <summary>
        /// The number samples that was used to calculate leg 2 captured values.  This is used to calculate what values are used, in what capture state. 
        /// </summary>
        public int SamplesLeg2
        {
            get
            {
                return _samplesLeg2;
            }
        }

        /// <summary>
        /// The average altitude of leg 2 from the minitors point of view.
        /// </summary>
        public SLDouble AverageAltitudeLeg2
        {
            get
            {
                return _averageAltitudeLeg2;
            }
        }

        /// <summary>
        /// The average heading of leg 2 from the minitors point of view.
        /// </summary>
        public SLDouble AverageHeadingLeg2
        {
            get
            {
                return _averageHeadingLeg2;
            }
        }

        /// <summary>
        /// The average speed of leg 2 from the minitors point of view.
        /// Unit Type: E_ValueUnitTypes.e_ValueUnitType_KPH
        /// </summary>
        public double AverageSpeedkphLeg2
        {
            get
            {
                return _averageSpeedkphLeg2;
            }
        }
        public List<AIMMSRec> FlightDataLeg1 { get; } = new List<AIMMSRec>();
        public List<AIMMSRec> FlightDataLeg2 { get; } = new List<AIMMSRec>();


        public SLDouble AIMMSWindAnalysisSource()
        {
            // Uses the same from-direction conversion as AIMMSWindInstantaneousSource, applied to
            // the wind analysis vectors.
            return new SLDouble(TranslationSource.Instance[$"Application_Name_AIMMSAnalysisWindSource"], TrackingData.NormalizeRadians(Math.Atan2(WindAnalysisVW_WindVectorEast.Value, WindAnalysisUW_WindVectorNorth.Value) + Math.PI), E_ValueUnitTypes.e_ValueUnitType_Radians);
        }
        public SLDouble AIMMSWindAnalysisSpeed()
        {
            return new SLDouble(TranslationSource.Instance[$"Application_Name_AIMMSAnalysisWindSpeed"], Math.Pow(((WindAnalysisUW_WindVectorNorth.Value * WindAnalysisUW_WindVectorNorth.Value) + (WindAnalysisVW_WindVectorEast.Value * WindAnalysisVW_WindVectorEast.Value)), 0.5), E_ValueUnitTypes.e_ValueUnitType_KPH);
        }

        /// <summary>
        /// What type of AIMMS is in use.  This is important for AIMMS-201's as they need to be calibrated before collecting.
        /// </summary>
        public E_AIMMSType AIMMSType { get; set; } = E_AIMMSType.e_AIMMSType_V2;

        /// <summary>
        /// True if the MET channel has been recieved recently.
        /// </summary>
        public bool HeartBeatingMET { get; set; } = false;

        /// <summary>
        /// True if the aircraft channel has been recieved recently.
        /// </summary>
        public bool HeartBeatingAircraftStatus { get; set; } = false;

        /// <summary>
        /// The most recent time that this packet was updated.  This is used to sort the AIMMS packets, and show only the most recent.
        /// </summary>
        public uint MetPacketTime { get; set; } = UInt32.MaxValue;

        public uint ACStatePacketTime { get; set; } = UInt32.MaxValue;

        public SLDouble Temperature { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_OutsideAirTemp"], 0, E_ValueUnitTypes.Temperature);

        public SLDouble RelativeHumidity { get; set; } = new SLDouble(TranslationSource.Instance["DiagGPS_Text_RelativeHumidity"], 0, E_ValueUnitTypes.Percent);

        public SLDouble BarometricPressure { get; set; } = new SLDouble(TranslationSource.Instance["Application_Text_BarometricPress"], 0, E_ValueUnitTypes.BarometricPressure);

        public SLDouble WindFlowVectorNorth { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindFlowVectorNorth"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        public SLDouble WindFlowVectorEast { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindFlowVectorEast"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        public SLDouble WindFlowVectorDown { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindFlowVectorDown"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        /// <summary>
        /// True Windsat Goodefault state, will be true when CCP has completed intialization.
        /// </summary>
        public bool WindStatusGood { get; set; } = false;
        /// <summary>
        /// GPS is currently positioning
        /// </summary>
        public bool GPSSolutionGood { get; set; } = false;

        /// <summary>
        /// This packet is MET
        /// </summary>
        public bool PacketIsMet { get; set; } = false;

        #region AIMMSAircraftStatus
        public double FinalLatLeg1 { get; set; } = 0;

        public double FinalLonLeg1 { get; set; } = 0;

        public Polygon ReciprocalExclusion { get; set; } = new Polygon();

        public SLDouble Leg2Offset { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AIMMSLeg2Offset"], 0, E_ValueUnitTypes.e_ValueUnitType_Meter, E_ValueLimitType.None, E_ValueLimitType.None, 0, 0, 0, pFormatSpecifierMetric: E_FormatSpecifiers.E_FormatSpecifiers_Integer);
        public E_AIMMSLoggingForCaptureState CaptureState { get; set; } = E_AIMMSLoggingForCaptureState.Idle;

        public SwathLine Leg1Line { get; set; } = new SwathLine();

        public SLDouble Leg2IdealHeading = new SLDouble(TranslationSource.Instance["Application_Name_ReciprocalHeading"], 0, E_ValueUnitTypes.e_ValueUnitType_Radians, E_ValueLimitType.E_ValueLimitType_MinActive, E_ValueLimitType.E_ValueLimitType_MaxActive, 3d.ToRadians(), 20d.ToRadians(), (1d).ToRadians(), pFormatSpecifierMetric: E_FormatSpecifiers.E_FormatSpecifiers_Integer);
        public SLDouble Roll { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AIMMSRoll"], 0, E_ValueUnitTypes.e_ValueUnitType_Radians);

        public SLDouble Pitch { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AIMMSPitch"], 0, E_ValueUnitTypes.e_ValueUnitType_Radians);

        public SLDouble Yaw { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AIMMSYaw"], 0, E_ValueUnitTypes.e_ValueUnitType_Radians);

        public SLDouble SideSlipAngle { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_SideslipAngle"], 0, E_ValueUnitTypes.e_ValueUnitType_Radians, pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_2);

        public SLDouble TrueAirspeed { get; set; } = new SLDouble(TranslationSource.Instance["Enum_Info_TrueAirSpeed"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        public SLDouble AOAPressureDifferential { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_AOAPressDiff"], 0, E_ValueUnitTypes.e_ValueUnitType_MPS, pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_1);

        public SLDouble SideSlipDifferential { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_SideslipDiff"], 0, E_ValueUnitTypes.e_ValueUnitType_MPS, pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_1);

        #endregion

        /// <summary>
        /// Used to set intermediate steps.
        /// </summary>
        public void ResetLoggingData()
        {
            FlightDataLeg1.Clear();
            FlightDataLeg2.Clear();
            ReciprocalExclusion = new Polygon();
            FinalLatLeg1 = 0;
            FinalLonLeg1 = 0;
            Leg2Offset.Value = 0;
            Leg2IdealHeading.Value = 0;
            // The averages and remaining times are left as they were; only the sample counts and
            // buffers are cleared.
            _samplesLeg1 = 0;
            _samplesLeg2 = 0;
        }

        public E_WindAnalysisStatus WindAnalysisStatus { get; set; } = E_WindAnalysisStatus.NotSet;

        public SLDouble WindAnalysisUW_WindVectorNorth { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindAnalysisVectorNorth"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        public SLDouble WindAnalysisVW_WindVectorEast { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindAnalysisVectorEast"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        public SLDouble WindAnalysisTAS_Bias { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindAnalysisAirspeedBias"], 0, E_ValueUnitTypes.e_ValueUnitType_KPH);

        public SLDouble WindAnalysisSSlip_Bias { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_WindAnalysisSideslipBias"], 0, E_ValueUnitTypes.e_ValueUnitType_Radians, pFormatSpecifierMetric: E_FormatSpecifiers.Decimal_2);

        /// <summary>
        /// Used to set aircraft status packets into the class
        /// </summary>
        /// <param name="Rec"></param>
        /// <param name="State"></param>
        /// <param name="MaxHeadingVariance"></param>
        /// <param name="MaxAltitudeVariance"></param>
        /// <param name="MinDurationSeconds"></param>
        public void SetAIMMSRec(AIMMSRec Rec, E_AIMMSLoggingForCaptureState State, SLDouble MaxHeadingVariance, SLDouble MaxAltitudeVariance, double MinDurationSeconds, double offset = 0)
        {
            switch (State)
            {
                case E_AIMMSLoggingForCaptureState.LoggingLeg1:
                    FlightDataLeg1.Add(Rec);
                    // The buffer is capped by dropping the oldest records first, so the analysis
                    // always sees the most recent 1000 samples.
                    while (FlightDataLeg1.Count > 1000) // 1000 records is about 27 minutes.  We don't need more than that?
                    {
                        FlightDataLeg1.RemoveAt(0);
                    }

                    // At least two samples are needed before analysis runs; with a single sample,
                    // the previously computed leg values are left unchanged.
                    if (FlightDataLeg1.Count > 1)
                    {
                        (_remainingSecondsLeg1, _samplesLeg1, _averageHeadingLeg1, _averageAltitudeLeg1, _averageSpeedkphLeg1) = FlightDataLegAnalysis(0, MaxHeadingVariance, MaxAltitudeVariance, MinDurationSeconds, 0);
                    }
                    break;

                case E_AIMMSLoggingForCaptureState.LoggingLeg2:
                    FlightDataLeg2.Add(Rec);
                    while (FlightDataLeg2.Count > 1000) // 1000 records is about 27 minutes.  We don't need more than that?
                    {
                        FlightDataLeg2.RemoveAt(0);
                    }

                    if (FlightDataLeg2.Count > 1)
                    {
                        (_remainingSecondsLeg2, _samplesLeg2, _averageHeadingLeg2, _averageAltitudeLeg2, _averageSpeedkphLeg2) = FlightDataLegAnalysis(1, MaxHeadingVariance, MaxAltitudeVariance, MinDurationSeconds, offset);
                    }
                    break;
            }

        }

        /// <summary>
        /// on EOF
        /// </summary>
        /// <param name="Leg"></param>
        /// <param name="MaxHeadingVariance"></param>
        /// <param name="MaxAltitudeVariance"></param>
        /// <param name="MinDuationSeconds"></param>
        /// <returns>1) RemainingSecondsFromMonitorsPOV, 2 AcceptableSamples, 3) Heading, 4) Altitude, 5) Speed in KPH</returns>
        public (SLDouble, int, SLDouble, SLDouble, double) FlightDataLegAnalysis(int Leg, SLDouble MaxHeadingVariance, SLDouble MaxAltitudeVariance, double MinDuationSeconds, double currentOffset)
        {
            // Default out variables.
            SLDouble remainingSecondsFromMonitorsPOV = new SLDouble(TranslationSource.Instance["Application_Name_AIMMSRemainingTime"], 5, E_ValueUnitTypes.e_ValueUnitType_Second, E_ValueLimitType.E_ValueLimitType_MinActive, E_ValueLimitType.E_ValueLimitType_MaxActive, 3, 30, 1, pFormatSpecifierMetric: E_FormatSpecifiers.E_FormatSpecifiers_Integer);
            SLDouble headingOut = new SLDouble(TranslationSource.Instance["Application_Name_CurrentAIMMSHeading"], 5d.ToRadians(), E_ValueUnitTypes.e_ValueUnitType_Radians, E_ValueLimitType.E_ValueLimitType_MinActive, E_ValueLimitType.E_ValueLimitType_MaxActive, 3d.ToRadians(), 20d.ToRadians(), (1d).ToRadians(), pFormatSpecifierMetric: E_FormatSpecifiers.E_FormatSpecifiers_Integer);
            SLDouble altitudeOut = new SLDouble(TranslationSource.Instance["Application_Name_CurrentAIMMSAltitude"], (50d).ToMeters(), E_ValueUnitTypes.e_ValueUnitType_Meter, E_ValueLimitType.E_ValueLimitType_MinActive, E_ValueLimitType.E_ValueLimitType_MaxActive, 10, 500, 1, pFormatSpecifierMetric: E_FormatSpecifiers.E_FormatSpecifiers_Integer);
            
            int SamplesCaptured = 0;

            List<AIMMSRec> Data = new List<AIMMSRec>();
            // Any Leg other than 0 or 1 leaves Data empty, so the loop is skipped and averages of
            // zero are returned.
            switch (Leg)
            {
                case 0:
                    Data = FlightDataLeg1;
                    break;
                case 1:
                    Data = FlightDataLeg2;
                    break;
            }

            double SumHeadingUnwrapped = 0;
            double SumAltitudeMeters = 0;
            double MaxAbsoluteHeadingVariance = 0;
            double MaxAbsoluteAltitudeVariance = 0;

            // Averages of the most recent samples that passed all checks.
            double AverageUnwrappedHeading = 0;
            double AverageAltitudeMeters = 0;
            double AverageSpeedKph = 0;
            double Duration = 0;
            double SumSpeedKph = 0;
            // forward backwards so we start with the most recent records first.
            for (int y = Data.Count - 1; y >= 0; y--)
            {
                SamplesCaptured++;
                double currentHeading = 0;
                if (SamplesCaptured > 1)
                {
                    currentHeading = AverageUnwrappedHeading;
                }
                else
                {
                    currentHeading = Data[y].FalconHeadingRadian;
                }

                // Unwrap the wrapped heading value.  Because all the tracking has been unwrapped.
                double unwrapped = Data[y].FalconHeadingRadian - currentHeading;

                // Headings are stored wrapped, so a jump of more than pi from the reference is
                // taken as crossing north and shifted by a full turn before summing. For example,
                // with a reference of 0.05 rad, a reading of 6.25 rad gives a difference of 6.20,
                // so 6.25 - 2pi (about -0.03) is summed, keeping the average near north instead of
                // near pi.
                if (unwrapped > Math.PI)
                {
                    SumHeadingUnwrapped += (Data[y].FalconHeadingRadian - (2d * Math.PI));
                }
                else if (unwrapped < -1 * Math.PI)
                {
                    SumHeadingUnwrapped += (Data[y].FalconHeadingRadian + (2d * Math.PI));
                }
                else
                {
                    SumHeadingUnwrapped += Data[y].FalconHeadingRadian;
                }

                // The average heading is kept unwrapped and may fall outside 0 to 2pi; it is
                // normalized only when returned.
                currentHeading = SumHeadingUnwrapped / SamplesCaptured;
                SumAltitudeMeters += Data[y].Falconaltitude;
                double currentAltitudeMeters = SumAltitudeMeters / SamplesCaptured;
                SumSpeedKph += Data[y].Falconspeed;
                double currentSpeedKph = SumSpeedKph / SamplesCaptured;
                // This should error on the side of caution.

                if (CaptureState == E_AIMMSLoggingForCaptureState.LoggingLeg2)
                {
                    // Check that the record we are looking at is not outside the boundaries of the reciprocal line.
                    if ((!(TrackingData.IsAngleWithinDeltaRadian(currentHeading, Leg2IdealHeading.Value, (30d).ToRadians())
                        && ((Math.Abs(currentOffset) - Leg2Offset.Value) > 0))
                        || Math.Abs(currentAltitudeMeters - AverageAltitudeLeg1.Value) >= MaxAltitudeVariance.Value))
                    {
                        // Reset everything we may have captured and don't even consider it.
                        FlightDataLeg2.Clear();
                        // On rejection all leg 2 data is discarded and the state falls back to leg
                        // 1 captured. The outer loop ends with zero samples, so the caller gets
                        // the default-derived values and the full MinDuationSeconds remaining.
                        SamplesCaptured = 0;
                        CaptureState = E_AIMMSLoggingForCaptureState.WaitingToStartLeg2;
                        break;
                    }
                }

                bool Good = true;

                // Leg 1 and 2 both require that all the records are accounted for. 
                for (int j = Data.Count - 1; j >= y; j--)
                {
                    // If one record is out of bounds, we break.
                    double unwrappedData = Data[j].FalconHeadingRadian - currentHeading;
                    // Unwrap the wrapped heading value.  Because all the tracking has been unwrapped.
                    if (unwrappedData > Math.PI)
                    {
                        unwrappedData -= (2d * Math.PI);
                    }
                    else if (unwrappedData < -1 * Math.PI)
                    {
                        unwrappedData += (2d * Math.PI);
                    }

                    // Track what the absolute max variance is compared to captured available data.
                    if (Math.Abs(unwrappedData) > MaxAbsoluteHeadingVariance)
                        MaxAbsoluteHeadingVariance = Math.Abs(unwrappedData);

                    // The maxima only grow across passes, so once the window exceeds either limit,
                    // every larger window fails too. That makes stopping at the first failure
                    // correct.
                    if (Math.Abs(Data[j].Falconaltitude - currentAltitudeMeters) > MaxAbsoluteAltitudeVariance)
                        MaxAbsoluteAltitudeVariance = Math.Abs(Data[j].Falconaltitude - currentAltitudeMeters);

                    if (MaxAbsoluteAltitudeVariance > MaxAltitudeVariance.Value || MaxAbsoluteHeadingVariance > MaxHeadingVariance.Value)
                    {
                        Good = false;

                        // Remove the extra number of samples that are slightly outside the boundry.
                        SamplesCaptured = Data.Count - y - 1;
                        break;
                    }
                }

                // We did NOT fail.
                if (Good)
                {
                    AverageUnwrappedHeading = currentHeading;
                    AverageAltitudeMeters = currentAltitudeMeters;
                    AverageSpeedKph = currentSpeedKph;
                    // Calculate some values to display along side the "Next" button.
                    Duration = (Data[Data.Count - 1].Sampletime - Data[y].Sampletime).TotalSeconds;
                }
                else
                {
                    altitudeOut.Value = AverageAltitudeMeters;
                    headingOut.Value = TrackingData.NormalizeRadians(AverageUnwrappedHeading);
                    // The remaining time can go negative once the steady window is longer than
                    // MinDuationSeconds. Callers can read a value of zero or less as the minimum
                    // duration having been met.
                    remainingSecondsFromMonitorsPOV.Value = MinDuationSeconds - Duration;

                    return (remainingSecondsFromMonitorsPOV, SamplesCaptured, headingOut, altitudeOut, AverageSpeedKph);
                }
            }

            // We arrived with all the same values as previous pass. 
            altitudeOut.Value = AverageAltitudeMeters;
            headingOut.Value = TrackingData.NormalizeRadians(AverageUnwrappedHeading);
            remainingSecondsFromMonitorsPOV.Value = MinDuationSeconds - Duration;
            return (remainingSecondsFromMonitorsPOV, SamplesCaptured, headingOut, altitudeOut, AverageSpeedKph);

        }

        public AIMMSData()
        {            
        }

        /// <summary>
        /// Used to parse comein AIMMS data packets
        /// </summary>
        /// <param name="DataArray"></param>
        /// <param name="AIMMSSource"></param>
        public AIMMSData(byte[] DataArray, E_AIMMSType AIMMSSource)
        {
            /*
             * 18-Byte Aircraft to CCP AIMMS-201/201V2 C11.70w (MET) packet
             */
            if (DataArray.Length == 18)
            {
                //Packet ID would be DataArray[0] (13 dec, or 0x0d command) at front of packet, but NOT sent via ARINC429 to the CCP so we'll not worry about it!

                // Store for value to upload.
                MetPacketTime = (UInt32)((DataArray[0] << 16) +
                                (DataArray[1] << 8) +
                                DataArray[2]);

                PacketIsMet = true;
                // Scale is 100, negative means below zero.
                Temperature.Value = BitConverter.ToInt16(DataArray, 3) / 100d;
                // Scale is 1000.
                RelativeHumidity.Value = (BitConverter.ToUInt16(DataArray, 5) / 1000d) * 100d;
                // Scale is 0.5 mbar per bit
                BarometricPressure.Value = (BitConverter.ToUInt16(DataArray, 7) / 0.5) * 0.01;
                // Scale is 100 per meter per second. Convert to kph
                WindFlowVectorNorth.Value = (BitConverter.ToInt16(DataArray, 9) / 100d) * 3.6;
                // Scale is 100 per meter per second. Convert to kph
                WindFlowVectorEast.Value = (BitConverter.ToInt16(DataArray, 11) / 100d) * 3.6;
                /*"Bit 0 = set after initialization (i.e. after current CCP has taken control)
                Bit 1 = reserved
                Bit 2 = set if GPS has a Fix
                Bit 3-7 reserved
                "*/
                WindStatusGood = (DataArray[17] & 0b1) > 0;
                GPSSolutionGood = (DataArray[17] & 0b100) > 0;
            }
            // 35-Byte Aircraft to CCP AIMMS-201/201V2 C01.44w (AC Status) packet
            else if (DataArray.Length == 35)
            {

                PacketIsMet = false;
                ACStatePacketTime = (UInt32)((DataArray[0] << 16) +
                                          (DataArray[1] << 8) +
                                          DataArray[2]);

                // UserValue is used for the attitude fields, unlike the Value used elsewhere, so
                // these raw numbers are taken in the user's unit rather than radians. Yaw uses a
                // scale of 50 instead of 100.
                Roll.UserValue = (BitConverter.ToInt16(DataArray, 19) / 100d);
                Pitch.UserValue = (BitConverter.ToInt16(DataArray, 21) / 100d);
                Yaw.UserValue = (BitConverter.ToInt16(DataArray, 23) / 50d);
                // Scale is 100 per meter per second. Convert to KPH. 
                TrueAirspeed.Value = (BitConverter.ToInt16(DataArray, 25) / 100d) * 3.6;
                // Scale is 100 per meter per second. Convert to KPH. 
                WindFlowVectorDown.Value = (BitConverter.ToInt16(DataArray, 27) / 100d) * 3.6;
                SideSlipAngle.UserValue = (BitConverter.ToInt16(DataArray, 29) / 100d);
                // Scale is 10,000
                AOAPressureDifferential.Value = (BitConverter.ToInt16(DataArray, 31) / 10000d);
                // Scale is 10,000
                SideSlipDifferential.Value = (BitConverter.ToInt16(DataArray, 33) / 10000d);
            }

        }

    }
}
