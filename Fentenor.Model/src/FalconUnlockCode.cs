using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// What FalconUnlockManager.DecodeFalconUnlock reads from an unlock code: the unit, the unlock
    /// type and the expiry date. The company is filled in by the caller before it is saved.
    /// </summary>
    [Serializable]
    public class FalconUnlockCode
    {
        public Guid UnitId { get; set; }
        public int UnitIdCode { get; set; }
        public int UnlockTypeId { get; set; }
        public DateTime ExpiredDate { get; set; }
        public Guid CompanyId { get; set; }

        /// <summary>
        /// The unlock type's display name (E_UnlockType), shown and stored as the order number.
        /// </summary>
        public string UnlockName
        {
            get { return ((E_UnlockType)UnlockTypeId).ToName(); }
        }
    }
}
