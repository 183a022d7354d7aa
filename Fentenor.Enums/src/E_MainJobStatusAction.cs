/*
 * Lists main job status actions numbered implicitly from 0. LoadJob is 0, GotoMenu is 6, None is
 * 7, and the list runs on to ApplicationComingSoon at 18.
 */
using Fentenor.Languages;

namespace Fentenor.Enums
{
    public enum E_MainJobStatusAction
    {
        [LocalizedDescription("Enum_Hotkey_LoadJob")]
        LoadJob,
        [LocalizedDescription("Enum_MainJob_NewDefaultJob")]
        NewDefaultJob,
        /// <summary>
        /// NewCustomJob takes the NewNamedJob description key, so the member name and its key
        /// differ here.
        /// </summary>
        [LocalizedDescription("Enum_MainJob_NewNamedJob")]
        NewCustomJob,
        [LocalizedDescription("Enum_MainJob_ImportJobUSB")]
        ImportJob,
        [LocalizedDescription("Global_Text_ReturnMark")]
        ReturnMark,
        [LocalizedDescription("Enum_MainJob_ReturnMark0")]
        ReturnMark0,
        [LocalizedDescription("Enum_MainJob_MainMenu")]
        GotoMenu,
        /// <summary>
        /// None has the value 7, not 0, so a default-initialized value of this type is LoadJob.
        /// </summary>
        None,
        TankPush,
        ReturnToIdle,
        Nonspraying,
        TankFlush,
        AutoRtn,
        AerialWash,
        OpenAJob,
        NewJob,
        QuickSettings,
        MainSetup,
        ApplicationComingSoon
    }
}
