/*
 * Tracks a string value and a changed flag. With compare on, SetStatusChange stores the string and
 * raises the flag only when its content differs from the stored one. With compare off, every call
 * does both.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeString : BaseObjectNonActive
    {
        bool _statusChanged = false;
        string _newData = "";
        bool _compare = false;

        public StatusChangeString(bool DoCompare)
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

        public string GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            return _newData;
        }

        public void SetStatusChange(string pNewData)
        {
            if (_compare)
            {
                // The static string.Equals compares by content and accepts null on either side, so
                // null set against a non-null string counts as a change rather than throwing.
                if (!string.Equals(_newData, pNewData))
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
