namespace Fentenor.Enums
{
    public enum E_ValueLimitType
    {
        /// <summary>
        /// None is 0 and the default, meaning no limit.
        /// </summary>
        None = 0,
        Inclusive,
        Exclusive,
        InclusiveOverrideToCurrentUnit,
        ExclusiveOverrideToCurrentUnit,
    }
}
