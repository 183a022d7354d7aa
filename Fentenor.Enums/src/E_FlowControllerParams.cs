namespace Fentenor.Enums
{
    /// <summary>
    /// Payload positions in the LiquidStatus frames from the flow controller. Byte 0 holds the
    /// status subtype, so each value starts at 1: a count fills 1 to 4 (size 5), a pressure 1 and 2
    /// (size 3), a standard deviation 1 (size 2).
    /// </summary>
    public enum E_FlowControllerParams
    {
        PrimaryTurbinePulsesTotal_1l1b = 1,
        PrimaryTurbinePulsesTotal_2lb = 2,
        PrimaryTurbinePulsesTotal_3lb = 3,
        PrimaryTurbinePulsesTotal_4lb = 4,

        DualTurbinePulsesTotal_1l1b = 1,
        DualTurbinePulsesTotal_1l2b = 2,
        DualTurbinePulsesTotal_1l3b = 3,
        DualTurbinePulsesTotal_1l4b = 4,

        HopperTurbinePulsesTotal_1l1b = 1,
        HopperTurbinePulsesTotal_1l2b = 2,
        HopperTurbinePulsesTotal_1l3b = 3,
        HopperTurbinePulsesTotal_1l4b = 4,

        Primary_LIQUID_PRESSURE_1_COARSE_LBS = 1,
        Primary_LIQUID_PRESSURE_2_FINE_LBS = 2,
        Dual_LIQUID_PRESSURE_1_COARSE_LBS = 1,
        Dual_LIQUID_PRESSURE_2_FINE_LBS = 2,

        Primary_LIQUID_MAX_STD_DEV = 1
    }
}
