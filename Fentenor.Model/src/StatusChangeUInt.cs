/*
 * Tracks a uint value and a changed flag. With compare on, SetStatusChange stores the value and
 * raises the flag only when the new value differs from the stored one. With compare off, every
 * call does both.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeUInt : BaseObjectNonActive
    {
        bool _statusChanged = false;
        /// <summary>
        /// uint.MinValue is 0, so with compare on a first set of 0 raises no change.
        /// </summary>
        uint _newData = uint.MinValue;
        bool _compare = false;

        public StatusChangeUInt(bool DoCompare)
        {
            _compare = DoCompare;
        }

        public bool StatusChanged
        {
            get
            {
                return _statusChanged;                
            }
        }

        public uint GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            return _newData;
        }

        public void SetStatusChange(uint pNewData)
        {
            if (_compare)
            {
                if (_newData != pNewData)
                {
                    _statusChanged = true;
                    _newData = pNewData;
                }
            }
            else
            {
                _statusChanged = true;
                _newData = pNewData;
            }
        }
    }
}
