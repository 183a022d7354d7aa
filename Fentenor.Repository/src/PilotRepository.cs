using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenteNor.Repository
{
    public class PilotRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "PilotRepository";

    /// <summary>
    /// Load all records from dbo.Pilot table by specified parameters.
    /// </summary>
    /// <param name="companyId">Company identifier.</param>
    /// <param name="activeOnly">Load active only.</param>
    /// <param name="includeBlank">Create blank first record in returned collection.</param>
    /// <returns>List of Pilot records, otherwise null.</returns>
    public List<Pilot> Load(Guid companyId, bool activeOnly, bool includeBlank)
    {
      List<Pilot> listPilotRecords = new List<Pilot>();

      try
      {
        if (activeOnly)
        {
          // Only pilots of the given company that are marked active are returned.
          listPilotRecords = DataContext.Pilots.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).ToList();
        }
        else
        {
          listPilotRecords = DataContext.Pilots.Where(a => a.CompanyId.Equals(companyId)).ToList();
        }

        if (includeBlank)
        {
          // The blank entry has an empty id and name so a picker can offer "no pilot"; an empty
          // name sorts it first.
          listPilotRecords.Add(new Pilot() { Id = Guid.Empty, CompanyId = companyId, PilotName = string.Empty });
        }
      }
      catch (Exception ex)
      {
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
      }

      // Sorting by name runs after the blank is added; if the query failed, the result is just the
      // blank entry or an empty list.
      return listPilotRecords.OrderBy(a => a.PilotName).ToList();
    } // Load function


    /// <summary>
    /// Insert or update dbo.Pilot table record with the given Pilot object.
    /// </summary>
    /// <param name="model">Pilot object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SavePilot(Pilot model)
    {
      bool saved = false;
      try
      {
        // Lookup by id first, then by name, so re-adding a pilot with a new id reuses an existing
        // row.
        Pilot pilotRepository = DataContext.Pilots.FirstOrDefault(a => a.Id == model.Id);

        if (pilotRepository == null)
        {
          // Names match ignoring case and surrounding spaces, within the same company only; "Smith
          // " matches "smith".
          pilotRepository = DataContext.Pilots.FirstOrDefault(a => a.PilotName.Trim().ToLower() == model.PilotName.Trim().ToLower() && a.CompanyId == model.CompanyId);
        }

        if (pilotRepository != null)
        {
          // Saving always reactivates the row, so a matching inactive pilot comes back rather than
          // being duplicated.
          pilotRepository.ActiveState = E_ActiveState.Active;
          // The caller's spelling replaces the stored name, so case and spaces can change on a
          // name match.
          pilotRepository.PilotName = model.PilotName;
          pilotRepository.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
          pilotRepository.LastModifiedBy = model.LastModifiedBy;
          Save(pilotRepository);
        }
        else
        {
          Save(model);
        }

        saved = true;
      }
      catch (Exception ex)
      {
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
      }

      return saved;
    } // SavePilot function

    /// <summary>
    /// Delete (dereference) the specified Pilot record.
    /// </summary>
    /// <param name="model">Pilot model containing the primary key to be deleted and the last modified by user name.</param>
    /// <returns>Flag indicating if function succeeded.</returns>
    public bool Delete(Pilot model)
    {
      bool deleted = false;
      try
      {
        // A missing id returns false without logging anything.
        Pilot pilotRepository = DataContext.Pilots.FirstOrDefault(a => a.Id == model.Id);

        if (pilotRepository != null)
        {
          // The row is kept and only marked inactive, so active-only loads stop showing it while
          // references to it stay valid.
          pilotRepository.ActiveState = E_ActiveState.Inactive;
          pilotRepository.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
          pilotRepository.LastModifiedBy = model.LastModifiedBy;
          Save(pilotRepository);
          deleted = true;
        }
      }
      catch (Exception ex)
      {
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
      }

      return deleted;
    } // Delete function
  }
}
