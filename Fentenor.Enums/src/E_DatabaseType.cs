namespace Fentenor.Enums
{
    /// <summary>
    /// Passed in this order as the step of BaseLogDataRepository.RepairDatabase, which runs steps 1
    /// to 6 and does nothing for any other value, so Main starts at 1.
    /// </summary>
    public enum E_DatabaseType
    {
        Main = 1,
        AssignmentData,
        LogData,
        LogSettingProfile,
        PrevPaths,
        SwathRec
    }
}
