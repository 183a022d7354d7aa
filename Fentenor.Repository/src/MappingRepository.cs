using System;
using System.Linq;
using Fentenor.Model;

namespace FenteNor.Repository
{
  /// <summary>
  /// Apart from the land description lookup, loads return new default models and saves always
  /// return true.
  /// </summary>
  public class MappingRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "MappingRepository";

    #region Functions

    /// <summary>
    /// Load data model Canadian Legal Land Description data.
    /// </summary>
    /// <param name="clld">Data model object containing the key used to lookup the override.</param>
    /// <returns>Data model object.</returns>
    public CanadianLegalLandDescription GetCanadianLegalLandDescription(CanadianLegalLandDescription clld)
    {
      // Null is the result both when no row matches and when the query throws.
      CanadianLegalLandDescription clldOverride = null;

      try
      {
        // All five survey parts must match exactly; the first match is returned if more than one
        // row shares them, and a null argument throws and yields null.
        CanadianLegalLandDescription clldDefapult = DataContext.CanadianLegalLandDescriptions.FirstOrDefault(a => a.Meridian == clld.Meridian && a.Quarter == clld.Quarter && a.Range == clld.Range && a.Section == clld.Section && a.Township == clld.Township);

        if (clldDefapult != null)
        {
          // The matched row itself is returned, so edits to it change the tracked database row.
          clldOverride = clldDefapult;
        }
      }
      catch (Exception ex)
      {
        // Errors are only logged, so a failed query and a missing description both look like a
        // null result.
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
      }

      return clldOverride;
    } // GetCanadianLegalLandDescription function

    /// <summary>
    /// Load data model Mapping General Pins data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public MappingGeneralPinsModel LoadMappingGeneralPins()
    {
      // A new default model each call; nothing is read from storage.
      return new MappingGeneralPinsModel();
    } // LoadMappingGeneralPins function

    /// <summary>
    /// Load data model Mapping Obstacles data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public MappingObstaclesModel LoadMappingObstacles()
    {
      return new MappingObstaclesModel();
    } // LoadMappingObstacles function

    /// <summary>
    /// Load data model Mapping Setup data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public MappingSetupModel LoadMappingSetup()
    {
      return new MappingSetupModel();
    } // LoadMappingSetup function

    /// <summary>
    /// Load data model GPS/IMU Setup data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public GPSIMUSetupModel LoadGPSIMUSetup()
    {
      return new GPSIMUSetupModel();
    } // LoadGPSIMUSetup function

    /// <summary>
    /// Load data model ADSB/Control data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public MapppingADSBControlModel LoadADSBControl()
    {
      // Returns a default model only; nothing is loaded.
      return new MapppingADSBControlModel();
    }

    /// <summary>
    /// Saves modified data model Mapping General Pins data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveMappingGeneralPins(MappingGeneralPinsModel modifiedData)
    {
      // The argument is not read, and success is reported without anything being saved.
      return true;
    } // SaveMappingGeneralPins function

    /// <summary>
    /// Saves modified data model Mapping Obstacles data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveMappingObstacles(MappingObstaclesModel modifiedData)
    {
      return true;
    } // SaveMappingObstacles function

    /// <summary>
    /// Saves modified data model Mapping Setup data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveMappingSetup(MappingSetupModel modifiedData)
    {
      return true;
    } // SaveMappingSetup function

    /// <summary>
    /// Saves modified data model GPS/IMU Setup data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveGPSIMUSetup(GPSIMUSetupModel modifiedData)
    {
      return true;
    } // SaveGPSIMUSetup function

    /// <summary>
    /// Saves modified data model ADSB/Control data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveADSBControl(MapppingADSBControlModel modifiedData)
    {
      return true;
    } // SaveADSBControl function


    /// <summary>
    /// Delete the specified Mapping record.
    /// </summary>
    /// <param name="id">Globally-unique identifier of the Mapping table containing the data to be deleted.</param>
    /// <returns>Flag indicating if function succeeded.</returns>
    public bool Delete(Guid id)
    {
      bool deleted = false;
      try
      {
        // Nothing is deleted and the id is not read, so the result is always true.
        deleted = true;
      }
      catch (Exception ex)
      {
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());

      }
      return deleted;
    }
    #endregion Functions

  }
}
