namespace Fentenor.Plugin.Falcon.EventManager
{
  /// <summary>
  /// Assembly-qualified type names, "Namespace.Type, Assembly", suitable for Type.GetType. Renaming
  /// a type, namespace or assembly silently breaks loading, since these strings are not
  /// compiler-checked. Both bus adapters live in one assembly.
  /// </summary>
  public static class DLLNames
  {
    /// <summary>
    /// Application Engine DLL
    /// </summary>
    public const string CALC_ENGINE_APPLICATION = @"Fentenor.Plugin.ApplicationEngine.ApplicationEngine, Fentenor.Plugin.ApplicationEngine";

    /// <summary>
    /// Tracking DLL
    /// </summary>
    public const string CALC_ENGING_TRACKING = @"Fentenor.Plugin.TrackingEngine.Tracking, Fentenor.Plugin.TrackingEngine";

    /// <summary>
    /// Error Engine DLL
    /// </summary>
    public const string CALC_ENGINE_ERROR = @"Fentenor.Plugin.Falcon.ErrorEngine.FentenorFalconErrors, Fentenor.Plugin.Falcon.ErrorEngine";

    /// <summary>
    /// Log File decoder DLL
    /// </summary>
    public const string LOG_FILE_DECODER = @"Fentenor.LogFileDecoder.DecoderClass, Fentenor.LogFileDecoder";

      /// <summary>
      /// plugin PCAN dll
      /// </summary>
      public const string PLUGIN_CAN_BUS_PCAN = @"Fentenor.Plugin.Falcon.CANBus.PCANFunctions, Fentenor.Plugin.Falcon.CANBus";

      /// <summary>
      /// plugin FTDI dll
      /// </summary>
      public const string PLUGIN_CAN_BUS_FTDI = @"Fentenor.Plugin.Falcon.CANBus.FTDIFunctions, Fentenor.Plugin.Falcon.CANBus";
  }
}
