/*
 * Builds and checks four-part, dash-separated unlock codes tied to a Guid. GenerateIdCode reduces
 * the Guid to a small non-negative short. GenerateFalconUnlockCode mixes that short with a
 * constant, an unlock type and the expiry year, month and day into four integers.
 * DecodeFalconUnlock reverses the arithmetic using the same Guid, and accepts a code only when the
 * value recovered from its first two parts equals that Guid's short. All three methods catch any
 * exception, append it to a fixed log file, and return a fallback: 1, an empty string or null.
 */
using System;
using System.IO;
using System.Linq;

namespace Fentenor.Model
{
    public static class FalconUnlockManager
    {
        private const int UNLOCK_SECRET_CODE = 1120;

        private const string CODE_FILE = @"Extension.cs";

        /// <summary>
        /// Reads the Guid's first two bytes as a short and takes its absolute value. For
        /// short.MinValue, Math.Abs throws, so the error is logged and the initial 1 is returned.
        /// </summary>
        public static short GenerateIdCode(Guid id)
        {
            short unitIdCode = 1;

            try
            {
                var idBytes = id.ToByteArray();
                unitIdCode = Math.Abs(BitConverter.ToInt16(idBytes, 0));
            }
            catch (Exception ex)
            {
                // Log timestamps are UTC shifted by CurrentStatus.UTCOffset.
                string logHeader = string.Format("{0} : Failed  : GenerateIdCode [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string logText = string.Format("{0} : Exception : {1}.", logHeader, ex.ToString());
                File.AppendAllText(@"C:\Logs\Falcon\Falcon_Unlock_Error.txt", logText + "\n");
            }

            return unitIdCode;
        }

        public static string GenerateFalconUnlockCode(Guid id, int unlockTypeId, DateTime expireDate)
        {
            string unlockCode = string.Empty;

            try
            {
                // Year and month are joined without padding, so month 3 adds one digit and month
                // 11 adds two. Decoding splits them by assuming a four-digit year.
                string yearMonth = expireDate.Year.ToString() + expireDate.Month.ToString();

                int intExpireDate = int.Parse(yearMonth);

                short unitIdCode = GenerateIdCode(id);

                // With id code 500, type 3 and day 15, part one is (500+1120)*3 = 4860, part two
                // is 1500 and part three is 500*15+1500 = 9000.
                int verifyCode = (unitIdCode + UNLOCK_SECRET_CODE) * unlockTypeId;
                int unitIdWithType = unitIdCode * unlockTypeId;
                int expireDateCode = (unitIdCode * expireDate.Day) + unitIdWithType;
                int verifyingCode = (unitIdCode + intExpireDate + unitIdWithType);

                unlockCode = string.Format("{0}-{1}-{2}-{3}", verifyCode, unitIdWithType, expireDateCode, verifyingCode);
            }
            catch (Exception ex)
            {
                string logHeader = string.Format("{0} : Failed  : GenerateFalconUnlockCode [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string logText = string.Format("{0} : Exception : {1}.", logHeader, ex.ToString());
                File.AppendAllText(@"C:\Logs\Falcon\Falcon_Unlock_Error.txt", logText + "\n");
                // An empty string tells callers that generation failed.
                unlockCode = string.Empty;
            }

            return unlockCode;
        }

        public static FalconUnlockCode DecodeFalconUnlock(Guid id, string unlockCode)
        {
            FalconUnlockCode falconUnlockCode = null;

            try
            {
                if (!string.IsNullOrEmpty(unlockCode))
                {
                    var splitCode = unlockCode.Split('-');

                    if (splitCode.Count().Equals(4))
                    {
                        int verifyCode = int.Parse(splitCode[0]);
                        int unitIdWithType = int.Parse(splitCode[1]);
                        // Subtracting part two leaves id code times day in part three, and id code
                        // plus the joined year and month in part four.
                        int expireDateCode = int.Parse(splitCode[2]) - unitIdWithType;
                        int verifyingCode = int.Parse(splitCode[3]) - unitIdWithType;

                        short unitIdCode = GenerateIdCode(id);

                        // Integer division recovers the type and the day because encoding
                        // multiplied them by the id code: in the example 1500/500 = 3 and 7500/500
                        // = 15. A zero id code or zero type throws here, so null is returned.
                        int unlockTypeId = unitIdWithType / unitIdCode;
                        int unitIdCodeFormLockType = (verifyCode / unlockTypeId) - UNLOCK_SECRET_CODE;
                        int expireDay = (expireDateCode / unitIdCode);
                        int yearMonth = verifyingCode - unitIdCode;
                        // The first four digits become the year and any remaining digits become
                        // the month.
                        int intYear = Convert.ToInt32(yearMonth.ToString().Substring(0, 4));
                        int intMonth = Convert.ToInt32(yearMonth.ToString().Substring(4, yearMonth.ToString().Length - 4));

                        // An impossible month or day makes the constructor throw, which is logged,
                        // and null is returned.
                        DateTime decodeDate = new DateTime(intYear, intMonth, expireDay);

                        if (unitIdCodeFormLockType.Equals(unitIdCode))
                        {
                            falconUnlockCode = new FalconUnlockCode
                            {
                                UnitId = id
                                ,
                                UnitIdCode = unitIdCodeFormLockType
                                ,
                                UnlockTypeId = unlockTypeId
                                ,
                                ExpiredDate = decodeDate
                            };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string logHeader = string.Format("{0} : Failed  : DecodeFalconUnlock [{1}].", DateTime.UtcNow + CurrentStatus.UTCOffset, CODE_FILE);
                string logText = string.Format("{0} : Exception : {1}.", logHeader, ex.ToString());
                File.AppendAllText(@"C:\Logs\Falcon\Falcon_Unlock_Error.txt", logText + "\n");
            }

            return falconUnlockCode;
        }
    }
}
