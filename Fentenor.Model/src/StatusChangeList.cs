/*
 * Collects objects for a poller. Each AddToListAndSetStatusChange appends one object and raises
 * the changed flag. GetDataListAndClearStatusChanged hands over the whole list and starts a fresh
 * one, so each added item is returned once.
 */
using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeList : BaseObjectNonActive
    {
        bool _statusChanged = false;
        List<object> _newData = new List<object>();

        public bool StatusChanged
        {
            get
            {
                return _statusChanged;
            }
        }


        public List<object> GetDataListAndClearStatusChanged()
        {
            _statusChanged = false;
            List<object> LocalNewData = _newData;
            // Replaces the list rather than clearing it, so the list already returned is not
            // emptied by later adds.
            _newData = new List<object>();
            return LocalNewData;
        }

        public void AddToListAndSetStatusChange(object pNewData)
        {
            _statusChanged = true;
            _newData.Add(pNewData);
        }
    }
}
