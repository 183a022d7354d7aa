/*
 * Latches an update-request flag. SetViewNeedsUpdate raises it, and GetAndClearViewNeedsUpdate
 * returns it and lowers it, so several raises between polls read as a single true.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class ViewNeedsUpdate : BaseObjectNonActive
    {
        bool _viewNeedsUpdate = false;

        public bool GetAndClearViewNeedsUpdate()
        {
            bool _localViewNeedsUpdate = _viewNeedsUpdate;
            _viewNeedsUpdate = false;
            return _localViewNeedsUpdate;
        }

        public void SetViewNeedsUpdate()
        {
            _viewNeedsUpdate = true;
        }
    }
}
