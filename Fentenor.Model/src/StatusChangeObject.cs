/*
 * Stores an object and raises a changed flag on every SetStatusChange, with no comparison, so
 * setting the same object again still reports a change. GetDataAndClearStatusChanged returns the
 * object and lowers the flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeObject : BaseObjectNonActive
    {
        bool _statusChanged = false;
        object _newData;

        public bool StatusChanged
        {
            get
            {
                return _statusChanged;
            }
        }


        public object GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            return _newData;
        }

        public void SetStatusChange(object pNewData)
        {            
            _statusChanged = true;
            _newData = pNewData;
        }
    }
}
