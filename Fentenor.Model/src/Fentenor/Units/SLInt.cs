/*
 * Wraps a signed integer with a label, lower and upper limit settings and a step size, and formats
 * it as text. Limits and step are fixed at construction and only readable afterwards, while label
 * and value stay writable; nothing here clamps Value to the limits.
 */
using System;
using Fentenor.Enums;
using Newtonsoft.Json;

namespace Fentenor.Units
{
	#region SLInt
	/// <summary>
	/// signed 32-bit Integer with TextLabel, IntervalValue, Min, Max
	/// </summary>
	[Serializable]
	public class SLInt
	{
		private string _textLabel;
		private int _value;
		private E_ValueLimitType _minLimitType = E_ValueLimitType.None;
		private E_ValueLimitType _maxLimitType = E_ValueLimitType.None;
		/// <summary>
		/// These defaults span the whole int range, so an instance built without bounds accepts
		/// every value.
		/// </summary>
		private int _minValue = Int32.MinValue;
		private int _maxValue = Int32.MaxValue;
		private int _intervalValue = 1;

		public SLInt(
			string pTextLabel,
			int pInitialValue,
			E_ValueLimitType pMinLimitType = E_ValueLimitType.None,
			E_ValueLimitType pMaxLimitType = E_ValueLimitType.None,
			int pMinValue = Int32.MinValue,
			int pMaxValue = Int32.MaxValue,
			int pInteval = 1 )
		{
			_textLabel = pTextLabel;
			_value = pInitialValue;
			_minLimitType = pMinLimitType;
			_maxLimitType = pMaxLimitType;
			_minValue = pMinValue;
			_maxValue = pMaxValue;
			_intervalValue = pInteval;
		}

		public string TextLabel { get { return _textLabel; } set { _textLabel = value; } }

		public int Value { get { return _value; } set { _value = value; } }

		public E_ValueLimitType MinLimitType { get { return _minLimitType; } }

		public E_ValueLimitType MaxLimitType { get { return _maxLimitType; } }

		public int MinValue { get { return _minValue; } }

		public int MaxValue { get { return _maxValue; } }

		public int IntervalValue { get { return _intervalValue; } }

		/// <summary>
		/// Builds a new instance with the same label, value, limits and step, so changing the copy
		/// leaves this one untouched.
		/// </summary>
		public SLInt Copy()
		{
			return new SLInt(_textLabel, _value, _minLimitType, _maxLimitType, _minValue, _maxValue, _intervalValue);
		}

		/// <summary>
		/// Takes label, limits and step from Default and only the value from Loaded; e.g. Default
		/// labelled "Speed" with value 5 and Loaded with value 9 give "Speed" with 9, while a null
		/// Loaded gives a copy of Default.
		/// </summary>
		public static SLInt RestoreUponLoad(SLInt Loaded, SLInt Default)
		{
			var restored = Default.Copy();
			if ((Loaded != null))
			{
				restored.Value = Loaded.Value;
			}

			return restored;
		}

		/// <summary>
		/// With label "Rate" and value 3 this gives "Rate = 3", "Rate: 3" or "Rate%%3"; any
		/// unlisted separator falls back to the spaced equal sign.
		/// </summary>
		public string FormattedText(E_FormattedTextSeparators FormattedTextSeparator = E_FormattedTextSeparators.SpacedEqualSign)
		{
			switch ( (FormattedTextSeparator))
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
	}
	#endregion
}
