using System;
using Fentenor.Model;

namespace FenteNor.Repository
{
  /// <summary>
  /// Every load here returns a new default model and every save reports success without storing
  /// anything.
  /// </summary>
  public class DisplayRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "DisplayRepository";

    #region Functions

    /// <summary>
    /// Load data model unit system data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public DisplayUnitSystemModel LoadUnitSystem()
    {
      // Each call returns a fresh default instance, so changes made to one result are never seen
      // by the next load.
      return new DisplayUnitSystemModel();
    } // LoadUnitSystem function

    /// <summary>
    /// Load data model language data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public DisplayedLanguageModel LoadLanguage()
    {
      return new DisplayedLanguageModel();
    } // LoadLanguage function

    /// <summary>
    /// Load data model hot keys data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public HotKeysModel LoadHotKeys()
    {
      return new HotKeysModel();
    } // LoadHotKeys function

    /// <summary>
    /// Load data model Screen Controls data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public ScreenControlModel LoadScreenControl()
    {
      return new ScreenControlModel();
    } // LoadScreenControl function

    /// <summary>
    /// Load data model Screen Display data.
    /// </summary>
    /// <returns>Data model object.</returns>
    public ScreenDisplaysModel LoadScreenDisplays()
    {
      return new ScreenDisplaysModel();
    } // LoadScreenDisplays function

    /// <summary>
    /// Saves modified data model unit system data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveUnitSystem(DisplayUnitSystemModel modifiedData)
    {
      // The argument is not read, and a true result here does not mean anything was written.
      return true;
    }

    /// <summary>
    /// Saves modified data model Display language data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveLanguage(DisplayedLanguageModel modifiedData)
    {
      return true;
    } // SaveLanguage function

    /// <summary>
    /// Saves modified data model hot keys data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveHotKeys(HotKeysModel modifiedData)
    {
      return true;
    } // SaveHotKeys function

    /// <summary>
    /// Saves modified data model Screen Control data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveScreenControl(ScreenControlModel modifiedData)
    {
      return true;
    } // SaveScreenControl function

    /// <summary>
    /// Saves modified data model Screen Display data values to the file system.
    /// </summary>
    /// <param name="modifiedData">Data model object containing values to be saved.</param>
    /// <returns>True if saved, false otherwise.</returns>
    public bool SaveScreenDisplays(ScreenDisplaysModel modifiedData)
    {
      return true;
    } // SaveScreenDisplays function

    /// <summary>
    /// Delete the specified Display record.
    /// </summary>
    /// <param name="id">Globally-unique identifier of the Display table containing the data to be deleted.</param>
    /// <returns>Flag indicating if function succeeded.</returns>
    public bool Delete(Guid id)
    {
      // Stays true unless the try block throws, and nothing in it can throw, so the id is ignored
      // and the result is always true.
      bool deleted = false;
      try
      {
        deleted = true;
      }
      catch (Exception ex)
      {
        // Failures are logged with the current Windows user and machine name rather than passed to
        // the caller.
        CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());

      }
      return deleted;
    }
    #endregion Functions

  }
}
