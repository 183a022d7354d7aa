namespace Fentenor.Enums
{
    /// <summary>
    /// Unlock type ids (UnlockTypes.Id, CompanyUnlock.UnlockTypeId) that the repository's licence
    /// and cloud checks name. CloudUnlock is the seeded "Fentenor Cloud" row (Id 1,
    /// E_UnlockType.Cloud). The other ids have no seeded row: they are numbered on after the last
    /// E_UnlockType id, so that none of them stands for an existing unlock type.
    /// </summary>
    public enum UnlockTypes
    {
        CloudUnlock = E_UnlockType.Cloud,
        CloudTestUnlock = E_UnlockType.NoFalconPro + 1,
        CloudDemoUnlock,
        PILOT,
        BASE_UNIT,
        None,
        ModuleUnlockA1,
        ModuleUnlockR1,
        ModuleUnlockV1,
        ModuleUnlockV2M,
        ProcessingLicenseTopcon,
        ProcessingLicenseTrimble,
    }
}
