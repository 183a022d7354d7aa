/*
 * Loads every GPS record of one log data entry, joining the stored rows against a one-entry local
 * list of the wanted LogDataId, then copying each row into a new GPSData object. A failed load is
 * written to the error log, and the caller gets an empty list. The result is always ordered by
 * DataIndex.
 */
using EntityFramework.MemoryJoin;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        #region DATA

        /**
         * Gets the GPSData.
         */
        private List<GPSData> LoadGPSData(Guid logDataId)
        {
            // Starts empty, so a failed query still returns an empty list and never null.
            List<GPSData> gpsDataList = new List<GPSData>();

            try
            {
                //
                // Load the GPSData for the LogData.
                //
                var ignoreList = new[]
                {
                    new { LogDataId = logDataId }
                };

                // The first ToList runs the query and fetches only the listed columns. The second
                // Select then builds the GPSData objects in memory, so they are new instances
                // filled with the copied values.
                gpsDataList = (from p in DataContext.GPSDatas
                           join q in MemoryJoiner.FromLocalList(DataContext, ignoreList) on new { p.LogDataId } equals new { q.LogDataId }
                           select new { p.Altitude, p.Applying, p.CreatedBy, p.CreatedDate, p.DataIndex, p.GPSTime, p.HalfSwathWidth, p.Id, p.LastModified, p.LastModifiedBy, p.Latency, p.Latitude, p.LogDataId, p.Longitude, p.NavStatus, p.ReceivedDataTime, p.Speed, p.StatusDate, p.StdDev, p.TrackingSource, p.Track, p.XTrack }).ToList()
                            .Select(p => new GPSData
                            {
                                Altitude = p.Altitude,
                                Applying = p.Applying,
                                CreatedBy = p.CreatedBy,
                                CreatedDate = p.CreatedDate,
                                DataIndex = p.DataIndex,
                                GPSTime = p.GPSTime,
                                HalfSwathWidth = p.HalfSwathWidth,
                                Id = p.Id,
                                LastModified = p.LastModified,
                                LastModifiedBy = p.LastModifiedBy,
                                Latency = p.Latency,
                                Latitude = p.Latitude,
                                LogDataId = p.LogDataId,
                                Longitude = p.Longitude,
                                NavStatus = p.NavStatus,
                                ReceivedDataTime = p.ReceivedDataTime,
                                Speed = p.Speed,
                                StatusDate = p.StatusDate,
                                StdDev = p.StdDev,
                                TrackingSource = p.TrackingSource,
                                Track = p.Track,
                                XTrack = p.XTrack
                            }).ToList();
            } catch (Exception ex)
            {
                // The exception is logged and not rethrown, so callers see a failure the same way
                // as a log with no GPS rows.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // Sorting happens in memory after the load, so DataIndex values 3, 1, 2 come back as
            // 1, 2, 3.
            return gpsDataList.OrderBy(a => a.DataIndex).ToList();

        } //LoadGPSData

        #endregion

    } //LogDataRepository

} //FenteNor.Repository
