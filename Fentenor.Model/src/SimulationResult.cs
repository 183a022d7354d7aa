using Newtonsoft.Json;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.Generic;
using Fentenor.Units;
using Fentenor.Enums;

namespace Fentenor.Model
{
	#region EngineResult
	/// <summary>
	/// EngineResult
	/// </summary>
	[Serializable]
	public class EngineResult
	{
		#region Properties
		/// <summary>
		/// result status
		/// </summary>
		public E_EngineResultStatus Status { get; set; } = E_EngineResultStatus.Invalid;
		/// <summary>
		/// Detailed data details about the result of the calculation.
		/// </summary>
		public Object ResultData { get; set; }
		#endregion
	}
	#endregion

	#region SimulationResult
	/// <summary>
	/// Results of Performing a TestSwath calculation
	/// </summary>
	[Serializable]
	public class DevicesBoomModelBoomCalculationResult
	{
		/// <summary>
		/// String contents about the result of the calculation.
		/// </summary>
		public string SimulationResultHeaderText { get; set; } = "";

		/// <summary>
		/// String contents about the result of the calculation.
		/// </summary>
		public string SimulationResultText { get; set; } = "";

		/// <summary>
		/// Whether was percent of reduction was lower than what were intending the boom to do
		/// </summary>
		public Boolean percentGood { get; set; }

		/// <summary>
		/// Used to create a brush for indicating if the percentage resulting from shut-off was good
		/// </summary>
		public String resultBrush{ get; set; }

		/// <summary>
		/// Class constructor
		/// </summary>
		public DevicesBoomModelBoomCalculationResult()
		{
		}
	}   // end of class DevicesBoomModelBoomCalculationResult

	/// <summary>
	/// Results of Performing a TestSwathToBoomValves calculation
	/// </summary>
	[Serializable]
	public class TestSwathToBoomValvesCalculationResult
	{
		/// <summary>
		/// boolean tells whether or not there was an error
		/// </summary>
		public bool HasError { get; set; }

		/// <summary>
		/// String contents about the header of the error
		/// </summary>
		public string ErrrorHeader { get; set; } = "";

		/// <summary>
		/// String contents about the resolution of the error
		/// </summary>
		public string ErrorResolution { get; set; } = "";
	}   // end of class TestSwathToBoomValvesCalculationResult
	#endregion

	#region BoomLogState
	/// <summary>
	/// BoomLogState
	/// </summary>
	[Serializable]
	public class BoomLogState
	{
		/// <summary>
		/// Default counts give one section, valve states 15 and active sections 31 until a
		/// calculation fills them.
		/// </summary>
		public E_BoomLogState BoomState = new E_BoomLogState();
		public uint BoomSections = 1;
		public uint BoomValveStates = 15;
		public uint ActiveBoomSections = 31;
		public uint FarLeftSection = 0;
		public uint MiddleLeftSection = 0;
		public uint CenterSection = 0;
		public uint MiddleRightSection = 0;
		public uint FarRightSection = 0;

		/// <summary>
		/// Passing true fills every field with its largest value so the object differs from any
		/// real state when compared.
		/// </summary>
		public BoomLogState(bool ExtremeforCompare = false)
		{
            if (ExtremeforCompare)
            {
				// The enum is cast from -1, which need not be a named member.
				BoomState = (E_BoomLogState)(-1);
				BoomSections = UInt32.MaxValue;
				BoomValveStates = UInt32.MaxValue;
				ActiveBoomSections = UInt32.MaxValue;
				FarLeftSection = UInt32.MaxValue;
				MiddleLeftSection = UInt32.MaxValue;
				CenterSection = UInt32.MaxValue;
				MiddleRightSection = UInt32.MaxValue;
				FarRightSection = UInt32.MaxValue;
            }
		}
	}
	#endregion

	#region BoomCalculationResults
	/// <summary>
	/// BoomCalculationResults
	/// </summary>
	[Serializable]
	public class BoomCalculationResults
	{
		/*---------------------------------------------------------*/
		/* Flow Reduction Percent */
		[NotMapped]
		private SLDouble _flowReductionPercentLeft = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_FlowReductionLeft"], 0.0, E_ValueUnitTypes.Percent, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 100.0, 1.0, E_FormatSpecifiers.OneDecimal);
		/// <summary>
		/// The setter copies only Value into the existing instance, keeping its label, unit, limits
		/// and format; a null value throws.
		/// </summary>
		[NotMapped]
		public SLDouble FlowReductionPercentLeft { get { return _flowReductionPercentLeft; } set { _flowReductionPercentLeft.Value = value.Value; } }

		[NotMapped]
		private SLDouble _flowReductionPercentRight = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_FlowReductionRight"], 0.0, E_ValueUnitTypes.Percent, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 100.0, 1.0, E_FormatSpecifiers.OneDecimal);
		[NotMapped]
		public SLDouble FlowReductionPercentRight { get { return _flowReductionPercentRight; } set { _flowReductionPercentRight.Value = value.Value; } }

		[NotMapped]
		private SLDouble _flowReductionPercentTotal = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_FlowReductionTotal"], 0.0, E_ValueUnitTypes.Percent, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 100.0, 1.0, E_FormatSpecifiers.OneDecimal);
		[NotMapped]
		public SLDouble FlowReductionPercentTotal { get { return _flowReductionPercentTotal; } set { _flowReductionPercentTotal.Value = value.Value; } }
		/// <summary>
		/// Kept beside the percent values as a plain field.
		/// </summary>
		public bool FlowReductionPercentError = false;

		/*---------------------------------------------------------*/
		/* Swath Reduction */
		[NotMapped]
		private SLDouble _swathReductionLeft = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_SwathReductionLeft"], 0.0, E_ValueUnitTypes.Inches, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 1000.0, 5.0, E_FormatSpecifiers.OneDecimal, 0.0, 500.0, 1.0, E_FormatSpecifiers.OneDecimal);
		[NotMapped]
		public SLDouble SwathReductionLeft { get { return _swathReductionLeft; } set { _swathReductionLeft.Value = value.Value; } }

		[NotMapped]
		private SLDouble _swathReductionRight = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_SwathReductionRight"], 0.0, E_ValueUnitTypes.Inches, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 1000.0, 5.0, E_FormatSpecifiers.OneDecimal, 0.0, 500.0, 1.0, E_FormatSpecifiers.OneDecimal);
		[NotMapped]
		public SLDouble SwathReductionRight { get { return _swathReductionRight; } set { _swathReductionRight.Value = value.Value; } }

		[NotMapped]
		private SLDouble _swathReductionTotal = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_SwathReductionTotal"], 0.0, E_ValueUnitTypes.Inches, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 1000.0, 5.0, E_FormatSpecifiers.OneDecimal, 0.0, 500.0, 1.0, E_FormatSpecifiers.OneDecimal);
		[NotMapped]
		public SLDouble SwathReductionTotal { get { return _swathReductionTotal; } set { _swathReductionTotal.Value = value.Value; } }
		public bool SwathReductionError = false;

		/*---------------------------------------------------------*/
		/* Swath Shift */
		[NotMapped]
		private SLDouble _swathShift = new SLDouble(Languages.TranslationSource.Instance["EngineModel_Name_SwathShift"], 0.0, E_ValueUnitTypes.Inches, E_ValueLimitType.BoundMinAndMax, E_ValueLimitType.BoundMinAndMax, 0.0, 1000.0, 5.0, E_FormatSpecifiers.OneDecimal, 0.0, 500.0, 1.0, E_FormatSpecifiers.OneDecimal);
		/// <summary>
		/// Same pattern: assigning replaces only Value, never the instance.
		/// </summary>
		[NotMapped]
		public SLDouble SwathShift { get { return _swathShift; } set { _swathShift.Value = value.Value; } }

		/*---------------------------------------------------------*/
		/* other results */
		public BoomLogState BoomLogState = new BoomLogState();

		/// <summary>
		/// Not mapped to the database and starts empty.
		/// </summary>
		[NotMapped]
		public List<E_BoomValveState> ValveStateList = new List<E_BoomValveState>();

		/// <summary>
		/// Starts empty; warnings are appended by callers.
		/// </summary>
		[NotMapped]
		public List<E_BoomResponseWarning> BoomResponseWarningList = new List<E_BoomResponseWarning>();

	}   // end of class BoomCalculationResults
	#endregion

	#region LightbarEngineModel
	/// <summary>
	/// Datatype for LightbarEngineModel
	/// </summary>
	[Serializable]
	public class LightbarEngineModel : BaseObjectNonActive
	{
		#region inner ResultData class
		/// <summary>
		/// Inner Class for LightbarResults
		/// </summary>
		public class LightbarResults
		{
		}   // end of inner class LightbarResults
		#endregion
	}   // end of class LightbarEngineModel
	#endregion
}
