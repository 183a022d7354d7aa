/*
 * Wraps an unsigned integer with a label, lower and upper limit settings and a step size, and
 * renders it as text. Only label and value can change after construction; the limits and step are
 * read-only and are not applied when Value is set.
 */
using System;
using Newtonsoft.Json;
using Fentenor.Model;
using Fentenor.Enums;

namespace Fentenor.Units
{
	#region SLUInt
	/// <summary>
	/// unsigned 32-bit Integer with TextLabel, IntervalValue, Min, Max
	/// </summary>
	[Serializable]
	public class SLUInt
	{
		private string _textLabel;
		private uint _value;
		private E_ValueLimitType _minLimitType = E_ValueLimitType.None;
		private E_ValueLimitType _maxLimitType = E_ValueLimitType.None;
		/// <summary>
		/// Without explicit bounds the range runs from 0 to the largest uint, so any value fits.
		/// </summary>
		private uint _minValue = UInt32.MinValue;
		private uint _maxValue = UInt32.MaxValue;
		private uint _intervalValue = 1;

		public SLUInt(
			string pTextLabel,
			uint pInitialValue,
			E_ValueLimitType pMinLimitType = E_ValueLimitType.None,
			E_ValueLimitType pMaxLimitType = E_ValueLimitType.None,
			uint pMinValue = UInt32.MinValue,
			uint pMaxValue = UInt32.MaxValue,
			uint pInteval = 1)
		{
			_textLabel = pTextLabel;
			_value = pInitialValue;
			_minLimitType = pMinLimitType;
			_maxLimitType = pMaxLimitType;
			_minValue = pMinValue;
			_maxValue = pMaxValue;
			_intervalValue = pInteval;
		}

		/// <summary>
		/// Starts from Default.Copy() and replaces only its value with Loaded's, so a stored value
		/// is kept while label, limits and step come from Default; when Loaded is null the copy is
		/// returned unchanged.
		/// </summary>
		public static SLUInt RestoreUponLoad(SLUInt Loaded, SLUInt Default)
		{
			SLUInt restored = Default.Copy();
			if ((Loaded != null))
			{
				restored.Value = Loaded.Value;
			}

			return restored;
		}

		/// <summary>
		/// For label "Count" and value 7 the cases give "Count = 7", "Count: 7" and "Count%%7", and
		/// any other separator gives the first form.
		/// </summary>
		public string FormattedText(E_FormattedTextSeparators FormattedTextSeparator = E_FormattedTextSeparators.SpacedEqualSign)
		{
			switch ((FormattedTextSeparator))
			{
				case E_FormattedTextSeparators.SpacedEqualSign:
					return $"{TextLabel} = {Value.ToString()}";
				case E_FormattedTextSeparators.Colon:
					return $"{TextLabel}: {Value.ToString()}";
				case E_FormattedTextSeparators.PercentGap:
					return $"{TextLabel}%%{Value.ToString()}";
				default:
					return $"{TextLabel} = {Value.ToString()}";
			}
		}

		public string FormattedValueText()
		{
			return $"{Value.ToString()}";
		}

		public string TextLabel { 	get { return _textLabel; }	set { _textLabel = value; }	}

		public uint Value {	get { return _value; } set { _value = value; }	}

		public E_ValueLimitType MinLimitType { get { return _minLimitType; } }

		public E_ValueLimitType MaxLimitType { get { return _maxLimitType; } }

		public uint MinValue { 	get { return _minValue; } }

		public uint MaxValue { 	get { return _maxValue; } }

		public uint IntervalValue { 	get { return _intervalValue; } }
		#endregion
	}
}
