/*
 * Tracks error state. ErrorEngineModel holds one ErrorEngineResults for swath boom valve swath
 * reduction, and NotMapped keeps it out of the database. ErrorEngineResults pairs an error flag
 * with descriptor and resolution texts. SetError fills all three, and ClearError resets them to
 * false and empty strings.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class ErrorEngineModel : BaseObjectNonActive
    {
        #region Swath Boom Valves

        [NotMapped]
        public ErrorEngineResults SwathBoomValvesSwathReduction = new ErrorEngineResults();

        #endregion
    }

    public class ErrorEngineResults
    {
        public bool Error = false;
        public string ErrorDescriptor = "";
        public string ErrorResolution = "";

        /// <summary>
        /// With no arguments this gives the same no-error state that ClearError leaves.
        /// </summary>
        public ErrorEngineResults(bool pError = false, string pDescriptor = "", string pResolution = "")
        {
            Error = pError;
            ErrorDescriptor = pDescriptor;
            ErrorResolution = pResolution;
        }

        public void ClearError()
        {
            Error = false;
            ErrorDescriptor = "";
            ErrorResolution = "";
        }

        public void SetError(string pDescriptor, string pResolution)
        {
            Error = true;
            ErrorDescriptor = pDescriptor;
            ErrorResolution = pResolution;
        }
    }
}
