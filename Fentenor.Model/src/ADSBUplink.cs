/*
 * Wraps a raw uplink frame. The constructor keeps the bytes only when there are exactly 436 and
 * the first is 7; otherwise RawBytes stays null.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
    [Serializable]
    public class ADSBUplink : BaseObjectNonActive
    {
        [System.ComponentModel.DataAnnotations.Schema.NotMappedAttribute] // Will not be mapped to database
        public byte[] RawBytes;

        public ADSBUplink(byte[] b)
        {
            if (b.Length != 436 || b[0] != 7) return;
            RawBytes = b;
        }
    }
}
