using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Fentenor.Model
{
    /// <summary>
    /// Serializable so the whole model, lookup tables included, can be written out with the setup
    /// items export.
    /// </summary>
    [Serializable] // used in fc setup items export
    public class ApplicationOffsetModel : BaseSetupObject
    {
        #region Properties
        /// <summary>
        /// Set to current DB version.
        /// </summary>
        public int DBVersion { get; set; } = 2;

        /// <summary>
        /// Flag for enabling offsets.
        /// </summary>
        public bool Enabled { get; set; } = false;
        /// <summary>
        /// The offset type.
        /// </summary>
        public Enums.E_ApplicationOffsetType OffsetType { get; set; } = Enums.E_ApplicationOffsetType.None;

        /// <summary>
        /// Lookup table for offsets.
        /// </summary>
        public List<OffsetLookupTable> OffetLookupTableList = new List<OffsetLookupTable>();

        /// <summary>
        /// Importing lookup table for offsets.
        /// </summary>
        public List<OffsetLookupTable> ImportingOffetLookupTableList = new List<OffsetLookupTable>();

        /// <summary>
        /// Wind Type specification, either Manual or CurrentValue.
        /// </summary>
        public Enums.E_WindInputSource WindInputSource = Enums.E_WindInputSource.Manual;

        /// <summary>
        /// Wind Speed for offset table.
        /// </summary>
        public Units.SLDouble ManualWindSpeed = new Units.SLDouble(Languages.TranslationSource.Instance["Application_Name_WindSpeed"], 0,
            Enums.E_ValueUnitTypes.MilesPerHour, // metric and englsh are the same
            Enums.E_ValueLimitType.MinMax, Enums.E_ValueLimitType.MinMax,
            0, 100, 1, Enums.E_FormatSpecifiers.FS0_0,
            0, 100, 1, Enums.E_FormatSpecifiers.FS0_0);


        /// <summary>
        /// The upper limit is 359.99 degrees in radians, so the stored direction is in radians and
        /// a full 360 is kept out of range.
        /// </summary>
        public Units.SLDouble ManualWindDirection = new Units.SLDouble(Languages.TranslationSource.Instance["Application_Name_WindSource"], 0,
            Enums.E_ValueUnitTypes.None, // metric and englsh are the same
            Enums.E_ValueLimitType.MinMax, Enums.E_ValueLimitType.MinMax,
            0, (359.99 * Math.PI / 180), 0, Enums.E_FormatSpecifiers.FS0_0);

        #endregion

        #region Locals

        /// <summary>
        /// Starts at -1 so that a new model reports no active lookup table until an index is
        /// chosen.
        /// </summary>
        public int CurrentIndex { get; set; } = -1;

        #endregion Locals

        public ApplicationOffsetModel() { }

        /// <summary>
        /// Checks if there are any lookup tables and the current index is not 0 or more.
        /// </summary>
        /// <returns>True if there are lookup tables and the current index is 0 or more.</returns>
        public bool HasLookupTable()
        {
            // A negative index means no table is selected even when tables exist. Indexes past the
            // end are not checked here, so CurrentIndex must stay below the list count.
            return OffetLookupTableList != null && OffetLookupTableList.Count > 0 && !(CurrentIndex < 0);
        }

        /// <summary>
        /// Gets the current offset lookup table.
        /// </summary>
        /// <returns>If there are offset lookup tables then the current offset lookup table, otherwise null.</returns>
        public OffsetLookupTable ActiveLookupTable()
        {
            // Returns null rather than throwing when no table is selected, so callers must check
            // for null.
            if (!HasLookupTable())
                return null;

            return OffetLookupTableList[CurrentIndex];
        }
    }
}
