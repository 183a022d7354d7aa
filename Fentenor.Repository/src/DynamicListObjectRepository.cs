using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteNor.Repository
{
    public class DynamicListObjectRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "DynamicListObjectRepository";

    /// <summary>
    /// Load all records from dbo.DynamicListObject table by specified object type.
    /// </summary>
    /// <param name="dynamicObjectType">Identifies the object type of records to be returned.</param>
    /// <returns>List of DynamicListObject records, otherwise null.</returns>
    public List<DynamicListObject> LoadDynamicListObject(E_DynamicObjectType dynamicObjectType)
    {
      // Starting with an empty list means a failed query returns an empty list, never null,
      // despite the summary.
      List<DynamicListObject> listDynamicListObjects = new List<DynamicListObject>();

      try
      {
        // Both sides are compared as integers so the filter matches on the stored enum value.
        listDynamicListObjects = DataContext.DynamicListObjects.Where(a => (int)a.DynamicObjectType == (int)dynamicObjectType).ToList();
      }
      catch (Exception ex)
      {
        // The exception is swallowed after logging, so callers cannot tell an empty result from a
        // failed query.
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
      }

      return listDynamicListObjects;
    } // LoadDynamicListObject function


    /// <summary>
    /// Insert or update dbo.DynamicListObject table record with the given DynamicListObject object.
    /// </summary>
    /// <param name="modifiedData">DynamicListObject object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveDynamicListObject(DynamicListObject modifiedData)
    {
      bool saved = false;
      try
      {
        // Only the id decides between update and insert; a null argument throws here and ends up
        // as a false result.
        DynamicListObject gpsSetupProfiles = DataContext.DynamicListObjects.FirstOrDefault(a => a.Id == modifiedData.Id);

        if (gpsSetupProfiles != null)
        {
          gpsSetupProfiles.DynamicObjectType = modifiedData.DynamicObjectType;
          gpsSetupProfiles.JsonData = modifiedData.JsonData;
          // The timestamp is shifted by the configured offset, so it is stored as local time
          // rather than pure UTC.
          gpsSetupProfiles.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
          gpsSetupProfiles.LastModifiedBy = modifiedData.LastModifiedBy;
          // On update only the type, JSON, timestamp and editor are copied; other fields keep
          // their stored values.
          Save(gpsSetupProfiles);
        }
        else
        {
          // The new object is saved as given, so its LastModified is whatever the caller set, not
          // stamped here.
          Save(modifiedData);
        }

        // Reached only when Save did not throw; any exception leaves the result false.
        saved = true;
      }
      catch (Exception ex)
      {
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
      }

      return saved;
    } // SaveDynamicListObject function

    /// <summary>
    /// Delete the specified DynamicListObject record.
    /// </summary>
    /// <param name="id">Globally-unique identifier of the DynamicListObject table containing the data to be deleted.</param>
    /// <returns>Flag indicating if function succeeded.</returns>
    public bool Delete(Guid id)
    {
      bool deleted = false;
      try
      {
        // Nothing is removed and the id is ignored; this always returns true.
        deleted = true;
      }
      catch (Exception ex)
      {
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());

      }
      return deleted;
    }
  }
}
