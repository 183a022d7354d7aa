using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Updating Status
    /// </summary>
    public enum E_UpdatingStatus
    {
        /// <summary>
        /// No updating going on
        /// </summary>
        [LocalizedDescription(StringID.Enum_Updating_Idle)]
        Idle = 0,
        /// <summary>
        /// Currently sending data
        /// </summary>
        [LocalizedDescription(StringID.Enum_Updating_Sending)]
        Sending = 1,
        /// <summary>
        /// Currently waiting for a response
        /// </summary>
        [LocalizedDescription(StringID.Enum_Updating_Waiting)]
        Waiting = 2,
        /// <summary>
        /// the upload process failed
        /// </summary>
        [LocalizedDescription(StringID.Enum_Updating_Fail)]
        Fail = 3,
        Succeeded = 4,
        [LocalizedDescription(StringID.Enum_Updating_Idle)]
        None = Idle,
    }
}
