/*
 * Pairs a pending-action flag with a byte payload. SetActionNeeded raises the flag and stores the
 * value, and a consumer that polls ActionNeeded takes the value with GetDataAndClearActionNeeded,
 * which lowers the flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class DoActionByte : BaseObjectNonActive
    {
        bool _actionNeeded = false;
        byte _newData;

        public bool ActionNeeded
        {
            get
            {
                return _actionNeeded;
            }
        }

        public byte GetDataAndClearActionNeeded()
        {
            _actionNeeded = false;
            return _newData;
        }

        public void SetActionNeeded(byte pNewData)
        {            
            _actionNeeded = true;
            _newData = pNewData;
        }


        /// <summary>
        /// Leaves the flag raised, and returns 0 if nothing has been set yet.
        /// </summary>
        public byte GetDataOnly()
        {
            return _newData;
        }


        public void ClearActionNeeded()
        {
            _actionNeeded = false;
        }
    }
}
