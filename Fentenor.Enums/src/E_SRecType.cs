/*
 * S-record types where Header through RECTYPE_32BIT_ADDRB equal the S-record type digit: S0 header
 * 0, S1 16-bit 1, S2 24-bit 2, S3 32-bit 3 and S7 32-bit termination 7. BadSRec -2 and Unknown -1
 * sit below them, and Invalid is an alias of BadSRec.
 */
namespace Fentenor.Enums
{
    public enum E_SRecType
    {
        BadSRec = -2,
        Unknown = -1,
        Header,
        RECTYPE_16BIT_ADDR,
        RECTYPE_24BIT_ADDR,
        RECTYPE_32BIT_ADDRA,
        RECTYPE_32BIT_ADDRB = 7,
        S0 = Header,
        S1 = RECTYPE_16BIT_ADDR,
        S2 = RECTYPE_24BIT_ADDR,
        S3 = RECTYPE_32BIT_ADDRA,
        S7 = RECTYPE_32BIT_ADDRB,
        Invalid = BadSRec


    }
}
