/*
 * Keeps only a changed flag, with no payload. SetStatusChange raises it, StatusChanged reports it
 * and ClearStatusChanged lowers it, so repeated sets before a clear collapse into one change.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeVoid : BaseObjectNonActive
    {
        bool _statusChanged = false;

        public bool StatusChanged
        {
            get
            {
                return _statusChanged;
            }
        }

        public void ClearStatusChanged()
        {
            _statusChanged = false;
        }

        public void SetStatusChange()
        {
            _statusChanged = true;
        }
    }
}
