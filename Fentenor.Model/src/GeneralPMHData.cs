/*
 * Holds general FDG settings: rate-to-gate level entries, a constant rate, base speed, gate edge
 * on and off lead times, and off-polygon liquid and dry rates. The boolean checks combine these
 * values to report whether a setup is complete. Each check named with VR needs FDG_Good to be
 * true, and every lead-time test passes when either lead time is above zero. EverySpeed derives a
 * speed step from BaseSpeed and FDGConstantLevel. GetFDGLevelAtRate maps an application rate to a
 * doubled gate level from FDG_RateLevelList.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	[Serializable]
	public class GeneralPMHData : BaseObjectNonActive
	{
        /// <summary>
        /// PMap is NotMapped, so it is never stored and starts false on every new instance.
        /// </summary>
        [NotMapped]
        public bool PMap { get; set; } = false;
		public E_FlowMode PMapFlowMode { get; set; } = E_FlowMode.ISO;
		
		public int DBVersion { get; set; } = 1;

		public bool FileWithEnglishUnits { get; set; } = false;

		public bool FDG_Good { get; set; } = false;
		public List<FDG_RateLevel> FDG_RateLevelList { get; set; } = new List<FDG_RateLevel>();

		public SLDouble FDGConstantRate { get; set; } = new SLDouble("Target Dry Rate", 1, E_ValueUnitTypes.DryRateApp20M, E_ValueLimitType.Limited, E_ValueLimitType.Limited, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.U2, double.MinValue, double.MaxValue, 1, E_FormatSpecifiers.U2);
        public SLDouble BaseSpeed { get; set; } = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_BaseSpeed"], 1, E_ValueUnitTypes.SpeedFast, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.U2, 20, 200, 5, E_FormatSpecifiers.U2);

		public int MaxGPSStepsThirtySeconds { get; set; } = 0;

		public SLDouble GateEdgeOnLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOnLeadTime"], 0, E_ValueUnitTypes.TimeMinDecimal1, E_ValueLimitType.Limited, E_ValueLimitType.GreaterThanOrEqual, 0.0, 1000.0 * 100, 1, E_FormatSpecifiers.U1);
		public SLDouble GateEdgeOffLeadTime { get; set; } = new SLDouble(TranslationSource.Instance["Application_Name_EdgeOffLeadTime"], 0, E_ValueUnitTypes.TimeMinDecimal1, E_ValueLimitType.Limited, E_ValueLimitType.GreaterThanOrEqual, 0.0, 1000.0 * 100, 1, E_FormatSpecifiers.U1);

		public int FDGConstantLevel { get; set; } = 20;

		public double OffPolyLiquidRateMetric { get; set; }
		public double OffPolyDryRateMetric { get; set; }

		public bool FDG_VR_Good()
		{
			return this.FDG_Good;
		}

		/// <summary>
		/// This check needs the rate and base speed above 1 and at least one lead time above 0. It
		/// does not look at FDG_Good.
		/// </summary>
		public bool FDG_ConstantRateGood()
		{
			return this.FDGConstantRate.Value > 1 && this.BaseSpeed.Value > 1 && (this.GateEdgeOffLeadTime.Value > 0 || this.GateEdgeOnLeadTime.Value > 0);
		}

		public bool TL_FDG_VR_Good()
		{
			return this.FDG_VR_Good() && this.BaseSpeed.Value > 1 && (this.GateEdgeOnLeadTime.Value > 0 || this.GateEdgeOffLeadTime.Value > 0);
		}

		public bool AR_FDG_VR_Good()
		{
			// Unlike TL_FDG_VR_Good, this check does not test base speed.
			return FDG_VR_Good() && (this.GateEdgeOnLeadTime.Value > 0 || this.GateEdgeOffLeadTime.Value > 0);
		}

		public bool AR_FDG_CRP_Good()
		{
			return (this.GateEdgeOnLeadTime.Value > 0 || this.GateEdgeOffLeadTime.Value > 0);
		}


		public SLDouble EverySpeed()
		{
			SLDouble Value = new SLDouble(TranslationSource.Instance["FlightDisplay_Text_EverySpeed"], 5, E_ValueUnitTypes.SpeedFast, E_ValueLimitType.Limited, E_ValueLimitType.Limited, 32.1868799998619, 321.868799998619, 5, E_FormatSpecifiers.U2, 20, 200, 5, E_FormatSpecifiers.U2);

			// The step is BaseSpeed divided by FDGConstantLevel, whose default is 20. For example,
			// a base speed of 100 gives 5, which lies inside (0, 50) and is written into the
			// result. When the level is 0 the division gives infinity or NaN, both fail this test,
			// and the default of 5 is returned.
			if (this.BaseSpeed.Value / this.FDGConstantLevel > 0 && this.BaseSpeed.Value / this.FDGConstantLevel < 50)
			{
				Value.Value = (this.BaseSpeed.Value / this.FDGConstantLevel);
			}

			return Value;
		}

		public int GetFDGLevelAtRate(double MetricLevelForRate)
		{
			if (this.FDG_VR_Good())
			{
				int level = 0;

				// The first entry whose rate exactly equals the argument wins, using exact double
				// equality. For example, a GateLevel_sixteenth of 7 returns 14. If no entry
				// matches, or FDG_Good is false, the result is 0.
				foreach (FDG_RateLevel info in this.FDG_RateLevelList)
				{
					if (info.ApplicationRate.Value == MetricLevelForRate)
					{
						level = info.GateLevel_sixteenth * 2;
						break;
					}
				}
				return level;
			}
			return 0;
		}

    }
}
