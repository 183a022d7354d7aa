using System;
using Fentenor.Model;

namespace FenteNor.Repository
{
  /// <summary>
  /// Lightbar loads return new default models and saves report success without storing anything.
  /// </summary>
  public class LightbarRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "LightbarRepository";

    #region Functions

    /// <summary>
    /// Load data model Lightbar Displays data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public LightbarDisplaysModel LoadLightbarDisplays()
    {
      // A new default instance is returned on each call, so edits to an earlier result are not
      // kept.
      return new LightbarDisplaysModel();
    } // LoadLightbarDisplays function

    /// <summary>
    /// Load data model Lightbar Setup data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public LightbarSetupModel LoadLightbarSetup()
    {
      return new LightbarSetupModel();
    } // LoadLightbarSetup function

    /// <summary>
    /// Saves modified data model Lightbar Displays data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveLightbarDisplays(LightbarDisplaysModel modifiedData)
    {
      // The argument is not read; true does not confirm that anything was stored.
      return true;
    } // SaveLightbarDisplays function

    /// <summary>
    /// Saves modified data model Lightbar Setup data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveLightbarSetup(LightbarSetupModel modifiedData)
    {
      return true;
    } // SaveLightbarSetup function

    /// <summary>
    /// Delete the specified Lightbar record.
    /// </summary>
    /// <param name="id">Globally-unique identifier of the Lightbar table containing the data to be deleted.</param>
    /// <returns>Flag indicating if function succeeded.</returns>
    public bool Delete(Guid id)
    {
      bool deleted = false;
      try
      {
        // No record is touched, so this always reports success for any id.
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
