/*
 * Tracks an int value and a changed flag. With compare on, SetStatusChange stores the value and
 * raises the flag only when the new value differs from the stored one. With compare off, every
 * call does both.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeInt : BaseObjectNonActive
    {
        bool _statusChanged = false;
        /// <summary>
        /// Sentinel start value: with compare on, a first set of int.MinValue raises no change.
        /// </summary>
        int _newData = int.MinValue;
        bool _compare = false;

        public StatusChangeInt(bool DoCompare)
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

        public int GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            return _newData;
        }

        public void SetStatusChange(int pNewData)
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
