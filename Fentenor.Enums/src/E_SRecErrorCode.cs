/*
 * Reasons an S-record file can fail its checks, each with display text in its Description. None is
 * 0, and the rest count up implicitly from NoHeader at 1 to RecordIssue at 9, so inserting a
 * member renumbers those after it.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
    public enum E_SRecErrorCode
    {
        [Description("None")]
        None = 0,

        [Description("First Record was not a Header")]
        NoHeader,

        [Description("Last Record was not Jump Address")]
        NoFooter,

        [Description("Data Record was not correct type")]
        DataType,

        /// <summary>
        /// Address0 takes the value 4. The 0 in its name refers to the first-address check in its
        /// description.
        /// </summary>
        [Description("First Address was not 0")]
        Address0,

        [Description("Address Order")]
        AddressOrder,

        [Description("Address Location outside Block 0")]
        Block0Address,

        [Description("Wrong Processor")]
        WrongProcessor,

        [Description("Srec File General Fault")]
        GeneralFileFault,

        [Description("Single Record CRC or other Failure")]
        RecordIssue,

    }
}
