/*
 * Pairs a boolean with a text label; the constructor sets both, and the properties let either be
 * read or replaced afterwards without any check.
 */
using System;
using Fentenor.Enums;

namespace Fentenor.Units
{
	#region SLBool
	/// <summary>
	/// bool with TextLabel
	/// </summary>
	[Serializable]
	public class SLBool
	{
		private string _textLabel;
		private bool _value;

		public SLBool(
			string pTextLabel, 
			bool pInitialValue)
		{
			_textLabel = pTextLabel;
			_value = pInitialValue;
		}

		public string TextLabel { get { return _textLabel; } set { _textLabel = value; } }

		public bool Value { get { return _value; } set { _value = value; } }
	}
	#endregion
}
