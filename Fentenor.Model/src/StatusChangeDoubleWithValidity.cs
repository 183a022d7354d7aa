/*
 * Tracks a double, a validity flag and a changed flag. The changed flag is raised whenever
 * validity flips, and while the data is valid also when the value changes, with or without
 * comparison as chosen in the constructor. SetStatusChangeWithValidData marks the data valid and
 * stores the value. SetStatusChangedDuetoInvalidData marks it invalid and resets the value.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeDoubleWithValidity : BaseObjectNonActive
    {
        bool _statusChanged = false;
        bool _dataValid = false;
        double _newData = double.MinValue;
        bool _compare = false;

        public StatusChangeDoubleWithValidity(bool DoCompare)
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

        public bool DataValid
        {
            get
            {
                return _dataValid;                
            }
        }

        public double GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            return _newData;
        }

        public void ClearStatusChanged()
        {
            _statusChanged = false;
        }

        public void SetStatusChangeWithValidData(double pNewData)
        {
            // A switch from invalid to valid always counts as a change, even if the new value
            // equals the stored one.
            if (_dataValid == false) _statusChanged = true;
            _dataValid = true;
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

        public void SetStatusChangedDuetoInvalidData()
        {
            if (_dataValid == true) _statusChanged = true;
            _dataValid = false;
            // Resets to the start sentinel, so the returned value is double.MinValue while the
            // data is invalid.
            _newData = double.MinValue;
        }
    }
}
