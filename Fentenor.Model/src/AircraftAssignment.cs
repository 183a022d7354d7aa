using System;
using static System.Reflection.MethodBase;
using System.ComponentModel.DataAnnotations;
using Fentenor.Enums;

namespace Fentenor.Model
{
	#region AircraftAssignment
	/// <summary>
	/// Links one aircraft to one assignment by id; both ids are required for validation.
	/// </summary>
	[Serializable]
	public class AircraftAssignment : BaseObjectNonActive
	{
		[Required]
		public Guid AircraftId { get; set; }

		[Required]
		public Guid AssignmentDataId { get; set; }

		/// <summary>
		/// Starts false for a new link and only changes when a caller sets it.
		/// </summary>
		public bool Downloaded { get; set; } = false;

		// parameterless constructor
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public AircraftAssignment()
		{

		}	// end of AircraftAssignment constructor
	}	// end of AircraftAssignment class
	#endregion
}	// end of namespace Fentenor.Model
