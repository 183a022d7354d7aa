/*
 * Parses S-record text lines and checks a whole file before it is turned into a 16-bit word image
 * for a processor. Each SRec is built from one line: its constructor splits out the type, length,
 * address, data and checksum and marks the record Invalid on format errors, and GoodSrec later
 * rechecks the checksum and field counts. CalcGoodSRec needs FileName, SRecList and uPToProgram
 * set first. It validates the records, expands the data records into SRecDataList, checks
 * addresses for the chosen processor, computes Block0CRC and reports the outcome through
 * SRecIsGood and SRecErrorCode.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    public class SRecLoading : BaseObjectNonActive
    {
        public string FileName = "";
        public int SRecPointer = -1;
        public List<SRec> SRecList = new List<SRec>();
        public bool SRecIsGood = false;
        public E_uPToProgram uPToProgram = E_uPToProgram.None;
        public List<SRecData> SRecDataList = new List<SRecData>();
        /// <summary>
        /// 16-bit sum over a full 0x10000-word image, reset to 0 and rebuilt each time the record
        /// checks in CalcGoodSRec pass.
        /// </summary>
        public UInt16 Block0CRC = 0;
        public bool GPSSubSystemCommandedOff = false;
        public bool IMUResetCommandedEnabled = false;
        public E_uPProgrammingState State = E_uPProgrammingState.Idle;
        public int SRecDataPointer = -1;
        public DateTime LastCommandTime = (DateTime.UtcNow + CurrentStatus.UTCOffset);
        public DateTime LastShutupTime = (DateTime.UtcNow + CurrentStatus.UTCOffset);
        public int Attempt = -1;
        public E_SRecErrorCode SRecErrorCode = E_SRecErrorCode.None;
        public double PercentDone = 0.0;

        /// <summary>
        /// Runs its checks in order and stops at the first failure, setting SRecErrorCode. The
        /// order is: file name and record count, then each record's type and content, then the
        /// first word address, address order, and finally the highest address for the chosen
        /// processor.
        /// </summary>
        public void CalcGoodSRec()
        {
            // At least three records are required, a header, one data record and a footer. An
            // empty FileName or fewer records gives GeneralFileFault.
            if (this.FileName != "" && this.SRecList.Count > 2)
            {
                // Stays true only if the loop passes every record; a break leaves it false, which
                // skips the rest of the method.
                bool Start = true;
                for (int i = 0; i < this.SRecList.Count; i++)
                {
                    // The first record must be S0 and the last must be S7. Everything between must
                    // be S1, S2 or S3 and hold whole words, and every record must pass its own
                    // checksum.
                    if (i == 0 && this.SRecList[i].Type != E_SRecType.S0)
                    {
                        Start = false;
                        this.SRecErrorCode = E_SRecErrorCode.NoHeader;
                        break;
                    }
                    else if (i == this.SRecList.Count - 1 && this.SRecList[this.SRecList.Count - 1].Type != E_SRecType.S7)
                    {
                        Start = false;
                        this.SRecErrorCode = E_SRecErrorCode.NoFooter;
                        break;
                    }
                    else if (i > 0 && i < this.SRecList.Count - 1 && this.SRecList[i].Type != E_SRecType.S1 && this.SRecList[i].Type != E_SRecType.S2 && this.SRecList[i].Type != E_SRecType.S3)
                    {
                        Start = false;
                        this.SRecErrorCode = E_SRecErrorCode.DataType;
                        break;
                    }
                    else if (!this.SRecList[i].GoodSrec() || (i > 0 && i < this.SRecList.Count - 1 && this.SRecList[i].DataBytes % 2 != 0))
                    {
                        Start = false;
                        this.SRecErrorCode = E_SRecErrorCode.RecordIssue;
                        break;
                    }
                }
                if (Start)
                {
                    // The list and the checksum are rebuilt from scratch, so calling this method
                    // again does not append duplicate words or add onto the old sum.
                    this.SRecDataList.Clear();
                    this.SRecDataPointer = -1;
                    this.Block0CRC = 0;
                    foreach (SRec Rec in this.SRecList)
                        if (Rec.Type == E_SRecType.S1 || Rec.Type == E_SRecType.S2 || Rec.Type == E_SRecType.S3)
                        {
                            int CurrentAddress = Rec.Address;
                            // Data is read as 16-bit words, high byte first, and each word takes
                            // one address. A record with 6 data bytes at address 0x10 yields words
                            // at 0x10, 0x11 and 0x12. An odd byte count was rejected above.
                            for (int i = 0; i < Rec.DataBytes;i+=2)
                            {
                                // Rec.Data[i] becomes the high byte and Rec.Data[i+1] the low byte
                                // of the word.
                                this.SRecDataList.Add(new SRecData(CurrentAddress + (i/2), Rec.Data[i], Rec.Data[i+1]));
                            }
                            
                        }
                    // The first word must sit at address 0; this also catches files whose data
                    // records hold no bytes at all.
                    if (this.SRecDataList.Count == 0 || this.SRecDataList[0].Address != 0)
                    {
                        this.SRecIsGood = false;
                        this.SRecErrorCode = E_SRecErrorCode.Address0;
                        return;
                    }
                    int LastAddress = -1;
                    foreach (SRecData d in this.SRecDataList)
                    {
                        // Addresses must rise strictly across the whole list, in record order. A
                        // repeated address, or a record placed after a higher one (such as 0x10,
                        // 0x11, then 0x05), fails with AddressOrder.
                        if (d.Address > LastAddress)
                        {
                            LastAddress = d.Address;
                            // The checksum is a 16-bit sum of every word, and it wraps on
                            // overflow.
                            Block0CRC += (UInt16)((d.DataHigh << 8) + d.DataLow);
                        }
                        else
                        {
                            this.SRecIsGood = false;
                            this.SRecErrorCode = E_SRecErrorCode.AddressOrder;
                            return;
                        }
                    }
                    // The last address is also the highest, since order was just checked. Two
                    // processors accept up to 0x10000 and one up to 0x7000; any other uPToProgram
                    // value, including None, gives WrongProcessor.
                    switch(this.uPToProgram)
                    {
                        case E_uPToProgram.uP22260:
                        case E_uPToProgram.uP38018:
                            if (LastAddress > 0x10000)
                            {
                                this.SRecIsGood = false;
                                this.SRecErrorCode = E_SRecErrorCode.Block0Address;
                                return;
                            }
                            break;
                        case E_uPToProgram.uP22046:
                            if (LastAddress > 0x7000)
                            {
                                this.SRecIsGood = false;
                                this.SRecErrorCode = E_SRecErrorCode.Block0Address;
                                return;
                            }
                            break;
                        default:
                            this.SRecIsGood = false;
                            this.SRecErrorCode = E_SRecErrorCode.WrongProcessor;
                            return;
                    }
                    // Completes the checksum as if every word not supplied were 0xFFFF. Adding
                    // 0xFFFF wraps to subtracting 1, so with 0x100 words FillRemaining is 0xFF00
                    // and the sum changes by −0xFF00, which wraps to +0x100. The fill count comes
                    // from the number of words, not from gaps between addresses.
                    int FillRemaining = 0x10000 - this.SRecDataList.Count;
                    for (int i = 0; i < FillRemaining; i++)
                    {
                        Block0CRC += UInt16.MaxValue;
                    }
                    this.SRecIsGood = Start;
                    return;
                }
            }
            else
            {
                this.SRecIsGood = false;
                this.SRecErrorCode = E_SRecErrorCode.GeneralFileFault;
            }
        }
    }


    /// <summary>
    /// One 16-bit word at a word address, produced by CalcGoodSRec, with its bytes stored high and
    /// low.
    /// </summary>
    public class SRecData : BaseObjectNonActive
    {
        public int Address = -1;
        public byte DataHigh = 0;
        public byte DataLow = 0;

        public SRecData(int pAddress, byte pDataHigh, byte pDataLow)
        {
            this.Address = pAddress;
            this.DataHigh = pDataHigh;
            this.DataLow = pDataLow;
        }
    }

    /// <summary>
    /// A single S-Record, a plain-text record of the form:
    /// 
    /// STTLLAAAAAAAADDDDDD...DDDDCC
    /// 
    /// where:
    /// 
    /// S is a field-position Sign, always indicating the start of a record
    /// T is a field-position Type
    /// LL is a field-position record Length
    /// AAAAAAAA is a field-position Address
    /// DDDDDD...DDDD is a field-position Data
    /// CC is a field-position (Modulo 256 Ones Complement) Checksum of the record's LL, AAAAAAAA, and DD... fields
    /// </summary>
    public class SRec : BaseObjectNonActive
    {
        public E_SRecType Type = E_SRecType.Unknown;
        public int Address = -1;
        /// <summary>
        /// Briefly holds the parsed length byte, then is replaced by the address bytes, which
        /// CalcCRC sums.
        /// </summary>
        List<byte> AddressByteList = new List<byte>();
        public int DataBytes = -1;
        public int RecordBytes = -1;
        public List<byte> Data = new List<byte>();
        byte CRC = 0;

        /// <summary>
        /// Parses one line and returns at the first problem, usually setting Type to Invalid.
        /// Fields not yet reached keep their defaults, such as Address and DataBytes at -1, and
        /// GoodSrec rejects these.
        /// </summary>
        public SRec(string s)
        {
            if (s == null || s.Length < 2)
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            if (s[0] != 'S')
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            int add;
            switch (s[1])
            {
                case '0':
                    this.Type = E_SRecType.S0;
                    // This is the number of address bytes for each type: S0 and S1 have 2, S2 has
                    // 3, and S3 and S7 have 4.
                    add = 2;
                    break;
                case '1':
                    this.Type = E_SRecType.S1;
                    add = 2;
                    break;
                case '2':
                    this.Type = E_SRecType.S2;
                    add = 3;
                    break;
                case '3':
                    this.Type = E_SRecType.S3;
                    add = 4;
                    break;
                case '7':
                    this.Type = E_SRecType.S7;
                    add = 4;
                    break;
                default:
                    this.Type = E_SRecType.Invalid;
                    return;
            }
            if (s.Length < 4)
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            bool Success;
            List<byte> CRCByte;
            (Success, this.AddressByteList) = ConvertHexStringToBytes(s.Substring(2, 2));
            if (!Success || this.AddressByteList.Count != 1)
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            // The length field counts bytes after itself. Subtracting the address bytes and the
            // 1-byte checksum leaves the data byte count.
            this.RecordBytes = this.AddressByteList[0];
            // For an S1 line with length 0x13 (19): 19 − 2 − 1 = 16 data bytes.
            this.DataBytes = this.AddressByteList[0] - add - 1;
            // The other characters are the type (2), length (2), address (2 per byte) and
            // checksum (2).
            if (this.DataBytes * 2 != s.Length - 6 - add * 2)
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            (Success, this.AddressByteList) = ConvertHexStringToBytes(s.Substring(4, add * 2));
            switch (this.Type)
            {
                case E_SRecType.S3:
                case E_SRecType.S7:
                    // On a failed parse these cases return without setting Invalid, leaving
                    // Address at -1.
                    if (!Success || this.AddressByteList.Count != 4) return;
                    // Bytes are combined most significant first. A top byte of 0x80 or more gives
                    // a negative int here, which GoodSrec rejects through its Address >= 0 test.
                    this.Address = (this.AddressByteList[0] << 24) + (this.AddressByteList[1] << 16) + (this.AddressByteList[2] << 8) + this.AddressByteList[3];
                    break;
                case E_SRecType.S2:
                    if (!Success || this.AddressByteList.Count != 3) return;
                    this.Address = (this.AddressByteList[0] << 16) + (this.AddressByteList[1] << 8) + this.AddressByteList[2];
                    break;
                case E_SRecType.S0:
                case E_SRecType.S1:
                    if (!Success || this.AddressByteList.Count != 2) return;
                    this.Address = (this.AddressByteList[0] << 8) + this.AddressByteList[1];
                    break;
            }
            (Success, this.Data) = ConvertHexStringToBytes(s.Substring(4 + add * 2, s.Length - 2 - 2 - 2 - add * 2));
            if (!Success)
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            (Success, CRCByte) = ConvertHexStringToBytes(s.Substring(s.Length - 2, 2));
            if (!Success)
            {
                this.Type = E_SRecType.Invalid;
                return;
            }
            this.CRC = CRCByte[0];
        }

        /// <summary>
        /// A record passes when its checksum matches, its address is non-negative and its data list
        /// holds the byte count the length implies.
        /// </summary>
        public bool GoodSrec()
        {
            return CalcCRC() && this.Type != E_SRecType.Unknown && this.Address >= 0 && this.DataBytes >= 0 && this.DataBytes == this.Data.Count;
        }

        /// <summary>
        /// Sums the length byte, address bytes and data bytes in a byte, which wraps modulo 256,
        /// then takes the ones complement. For the header line S0030000FC the sum is 3, and 3 XOR
        /// 0xFF is 0xFC, which matches.
        /// </summary>
        private bool CalcCRC()
        {
            // A length of 0, or -1 when parsing stopped early, fails.
            if (this.RecordBytes <= 0) return false;
            byte x = (byte)this.RecordBytes;
            foreach (byte b in this.AddressByteList)
                x += b;
            foreach (byte d in this.Data)
                x += d;
            x = (byte)(x ^ 0xFF);
            return (x == this.CRC);
        }

        /// <summary>
        /// Converts pairs of characters to bytes. At the first pair that is not hex it stops and
        /// returns false with the bytes read so far. Each caller passes an even length.
        /// </summary>
        private static (bool Success, List<byte> ByteList) ConvertHexStringToBytes(string hexString)
        {
            List<byte> ByteList = new List<byte>();
            bool Success = true;
            for (int i = 0; i < hexString.Length; i += 2)
            {
                string byteValue = hexString.Substring(i, 2);

                if (IsHexChar(byteValue[0]) && IsHexChar(byteValue[1]))
                {
                    byte byteValueDecimal = Convert.ToByte(byteValue, 16);

                    ByteList.Add(byteValueDecimal);
                }
                else
                {
                    Success = false;
                    break;
                }
            }
            return (Success, ByteList);
        }

        private static bool IsHexChar(char c)
        {
            return (c >= '0' && c <= '9') ||
            (c >= 'A' && c <= 'F') ||
            (c >= 'a' && c <= 'f');
        }
    }
}
