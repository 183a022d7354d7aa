using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Serializable so tables travel with the setup items export.
    /// </summary>
    [Serializable] // used in fc setup items export
    public class OffsetLookupTable : BaseSetupObject
    {
        #region Properties

        /// <summary>
        /// Set to current DB version.
        /// </summary>
        public int DBVersion { get; set; } = 0;


        public string ProductName { get; set; } = "";

        public OffsetLookupTable() { }
        #endregion Properties


        public Units.SLDouble[] WindSpeeds { get; set; }

        /// <summary>
        /// Heights for offsets
        /// </summary>
        public Units.SLDouble[] Heights { get; set; }

        /// <summary>
        /// Heights used for the offset calculation.
        /// </summary>

        public Units.SLDouble[] HeightsGood { get; set; }


        /// <summary>
        /// Table of offsets.
        /// </summary>
        public Units.SLDouble[,] Offsets { get; set; }

        public DateTime ImportedDateTime { get; set; }


        /// <summary>
        /// Returns the table flags along with an offset in feet, found by bilinear interpolation
        /// over wind speed and HeightsGood, with linear extrapolation past the last row or column.
        /// WindSpeeds and HeightsGood must be sorted ascending, each with at least two entries, and
        /// Offsets is indexed [height, wind speed].
        /// </summary>
        public (bool lookuptable, bool speed, bool heighterror, bool heighterror_offsetlarge, Units.SLDouble OffsetValue) CalculateOffset(double WindSpeedMetric, double HeightMetric)
        {
            // The offset starts at 0, so a wind below the threshold returns an offset of zero.
            Units.SLDouble offset = new Units.SLDouble(Languages.TranslationSource.Instance["Global_Text_Offset"], 0,
                Enums.E_ValueUnitTypes.Feet,
                Enums.E_ValueLimitType.None, Enums.E_ValueLimitType.None,
                Double.MinValue, Double.MaxValue, 1,
                Enums.E_FormatSpecifiers.FS0_0);


            // Assume table exists or everything would not work
            bool lt_exists = true;

            // Only calculate when wind speed is at least 1 mph
            bool ws_good = true;

            // Becomes true only when the wind speed is beyond the last table column.
            bool hg_exists = false;
            // Becomes true only when the height is beyond the last table row.
            bool heightOK_Buttstatus = false;
            // Converts km/h to mph. For example, 2 km/h is about 1.24 mph and passes, while 1.5
            // km/h is about 0.93 mph and is skipped.
            if (WindSpeedMetric * 0.62137119224 >= 1.0)
            {
                // ws_good is set false whenever the calculation runs and stays true only when the
                // wind is below 1 mph.
                ws_good = false;


                int ws_index = -1;

                int ws_next_index = -1;
                double ws_delta = 0.0;
                int sort_alt_index = -1;

                int sort_next_alt_index = -1;
                double sort_alt_delta = 0.0;

                // Find wind speed index and heights index.
                for (int ii = 0; ii < WindSpeeds.Length - 1; ii += 1)
                {
                    // nice case
                    if (WindSpeedMetric >= WindSpeeds[ii].Value && WindSpeedMetric < WindSpeeds[ii + 1].Value)
                    {
                        ws_index = ii;
                        ws_next_index = ii + 1;
                        // This is the fraction of the way between the two columns. For example,
                        // speeds 2 and 4 with a wind of 3 give 0.5.
                        ws_delta = (WindSpeedMetric - WindSpeeds[ii].Value) / (WindSpeeds[ii + 1].Value - WindSpeeds[ii].Value);

                        break;
                    }
                }


                // below the first entry, use the first column
                if (ws_index < 0 && WindSpeedMetric < WindSpeeds[0].Value)
                {
                    ws_index = 0;
                    ws_next_index = 1;
                }
                // not found or big then last but equal, use last
                else if (ws_index < 0)
                {
                    // No bracketing pair here means the speed is at or beyond the last entry.
                    // Leaving ws_next_index at -1 sends the code to the extrapolation
                    // branches.
                    ws_index = WindSpeeds.Length - 1;
                }




                // find altitude index
                for (int ii = 0; ii < HeightsGood.Length - 1; ii += 1)
                {
                    if (HeightMetric >= HeightsGood[ii].Value && HeightMetric < HeightsGood[ii + 1].Value)
                    {
                        sort_alt_index = ii;
                        sort_next_alt_index = ii + 1;

                        sort_alt_delta = (HeightMetric - HeightsGood[ii].Value) / (HeightsGood[ii + 1].Value - HeightsGood[ii].Value);

                        break;
                    }
                }

                // below the first entry, use the first row
                if (sort_alt_index < 0 && HeightMetric < HeightsGood[0].Value)
                {
                    sort_alt_index = 0;
                    sort_next_alt_index = 1;
                }
                // big then last but equal, use last-- This happens when Altitude Missing and auto measureing.
                else if (sort_alt_index < 0)
                {
                    // No bracketing pair leaves sort_next_alt_index at -1, which the branches
                    // below read as a height past the table.
                    sort_alt_index = HeightsGood.Length - 1;
                }


                // The tests use > 0 because a found next index is always at least 1.
                if (ws_next_index > 0)  // Normal Value
                {
                    if (sort_next_alt_index > 0) // Normal Value result in Normal result.
                    {
                        // Interpolate both dimensions
                        double interp_ws_base = Offsets[sort_alt_index, ws_index].Value + ws_delta * (Offsets[sort_alt_index, ws_next_index].Value - Offsets[sort_alt_index, ws_index].Value);
                        // This interpolates along wind speed on the upper height row. The line
                        // above does the same on the lower row, and the result is then blended by
                        // sort_alt_delta.
                        double interp_ws_next = Offsets[sort_next_alt_index, ws_index].Value + ws_delta * (Offsets[sort_next_alt_index, ws_next_index].Value - Offsets[sort_next_alt_index, ws_index].Value);

                        offset.Value= interp_ws_base + sort_alt_delta * (interp_ws_next - interp_ws_base);
                    }
                    else // alt is high. Normal Wind but high altitude
                    {
                        // extrapolate using last two
                        double h_max = HeightsGood[sort_alt_index].Value;
                        // Reading index - 1 needs at least two heights, or the index becomes -1.
                        double h_next = HeightsGood[sort_alt_index - 1].Value;

                        double ox1 = Offsets[sort_alt_index, ws_index].Value;
                        double ox2 = Offsets[sort_alt_index - 1, ws_index].Value;
                        // This extends the line through the last two height rows. For example,
                        // heights 10 and 20 with offsets 4 and 6 at a height of 25 give 6 + 2 ×
                        // 0.5 = 7.
                        double oxt1 = ox2 + (ox1 - ox2) * (HeightMetric - h_next) / (h_max - h_next);

                        ox1 = Offsets[sort_alt_index, ws_next_index].Value;
                        ox2 = Offsets[sort_alt_index - 1, ws_next_index].Value;
                        double oxt2 = ox2 + (ox1 - ox2) * (HeightMetric - h_next) / (h_max - h_next);

                        offset.Value = oxt1 + ws_delta * (oxt2 - oxt1);

                        // Only a height strictly above the last entry raises the flag. A height
                        // equal to the last entry also lands in this branch but leaves the flag
                        // false.
                        heightOK_Buttstatus = (HeightMetric > HeightsGood[HeightsGood.Length - 1].Value);
                    }
                }
                else // ws is too high
                {
                    if (sort_next_alt_index > 0) // Normal Value just Wind is high.
                    {
                        // extrapolate using last two
                        double h_max = WindSpeeds[ws_index].Value;
                        // These are wind speeds, despite the h_ names. The last two columns define
                        // the line used for extrapolation.
                        double h_next = WindSpeeds[ws_index - 1].Value;

                        double ox1 = Offsets[sort_alt_index, ws_index].Value;
                        double ox2 = Offsets[sort_alt_index, ws_index - 1].Value;
                        double oxt1 = ox2 + (ox1 - ox2) * (WindSpeedMetric - h_next) / (h_max - h_next);

                        ox1 = Offsets[sort_next_alt_index, ws_index].Value;
                        ox2 = Offsets[sort_next_alt_index, ws_index - 1].Value;
                        double oxt2 = ox2 + (ox1 - ox2) * (WindSpeedMetric - h_next) / (h_max - h_next);

                        offset.Value = oxt1 + sort_alt_delta * (oxt2 - oxt1);

                        // Strictly greater only. A wind equal to the last speed is extrapolated
                        // with a factor of 1 and does not raise the flag.
                        hg_exists = (WindSpeedMetric > WindSpeeds[WindSpeeds.Length - 1].Value);
                    }
                    else // both are high
                    {
                        // Both values are past the table. The code uses only the diagonal corners
                        // [ht_max-1, ws_max-1] and [ht_max, ws_max], adding half of each axis
                        // fraction.
                        int ht_max = HeightsGood.Length - 1;
                        int ws_max = WindSpeeds.Length - 1;

                        // Interpolate both dimensions
                        double offsetX1 = Offsets[ht_max - 1, ws_max - 1].Value;
                        double offsetX2 = Offsets[ht_max, ws_max].Value;
                        double deltaws = (WindSpeedMetric - WindSpeeds[ws_max - 1].Value) / (WindSpeeds[ws_max].Value - WindSpeeds[ws_max - 1].Value);
                        double deltaht = (HeightMetric - HeightsGood[ht_max - 1].Value) / (HeightsGood[ht_max].Value - HeightsGood[ht_max - 1].Value);

                        // With both fractions at 1, the result is offsetX1 + 1.0 × (offsetX2 -
                        // offsetX1) = offsetX2, the last corner.
                        offset.Value = offsetX1 + (deltaws / 2) * (offsetX2 - offsetX1) + (deltaht / 2) * (offsetX2 - offsetX1);

                        hg_exists = (WindSpeedMetric > WindSpeeds[WindSpeeds.Length - 1].Value);
                        heightOK_Buttstatus = (HeightMetric > HeightsGood[HeightsGood.Length - 1].Value);

                    }
                }



            }// END IF WINDSPEED > 1

            // Tuple order: table exists, wind below threshold, wind above table, height above
            // table, offset.
            return (lt_exists, ws_good, hg_exists, heightOK_Buttstatus, offset);
        }

    }
}
