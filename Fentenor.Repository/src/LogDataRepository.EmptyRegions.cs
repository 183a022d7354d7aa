using Fentenor.Enums;
using Fentenor.Model;
using System.Data.Entity;

namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        #region LogData

        #endregion LogData

        #region GPSStatusData

        #endregion GPSStatusData

        #region AgLaserLogData

        #endregion AgLaserLogData
    }
}
