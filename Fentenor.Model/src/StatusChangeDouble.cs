/*
 * Tracks a double value and a changed flag. With compare on, SetStatusChange stores the value and
 * raises the flag only when the new value differs from the stored one. With compare off, every
 * call does both.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeDouble : BaseObjectNonActive
    {
        bool _statusChanged = false;
        /// <summary>
        /// Sentinel start value: with compare on, a first set equal to double.MinValue raises no
        /// change.
        /// </summary>
        double _newData = double.MinValue;
        bool _compare = false;

        public StatusChangeDouble(bool DoCompare)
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

        public double GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            return _newData;
        }

        public void SetStatusChange(double pNewData)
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
