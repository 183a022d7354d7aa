/*
 * Pairs a pending-action flag with a byte array payload. SetActionNeeded raises the flag and
 * stores the array, and a consumer that polls ActionNeeded takes it with
 * GetDataAndClearActionNeeded, which lowers the flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class DoActionByteArray : BaseObjectNonActive
    {
        bool _actionNeeded = false;
        byte[] _newData;

        public bool ActionNeeded
        {
            get
            {
                return _actionNeeded;
            }
        }

        /// <summary>
        /// Returns the stored array reference itself, so later changes to its elements by either
        /// side are seen by the other. Returns null if nothing has been set.
        /// </summary>
        public byte[] GetDataAndClearActionNeeded()
        {
            _actionNeeded = false;
            return _newData;
        }

        public void SetActionNeeded(byte[] pNewData)
        {            
            _actionNeeded = true;
            _newData = pNewData;
        }


        public byte[] GetDataOnly()
        {
            return _newData;
        }


        public void ClearActionNeeded()
        {
            _actionNeeded = false;
        }
    }
}
