/*
 * Keeps only a pending-action flag, with no payload. SetActionNeeded raises it and ActionNeeded
 * reports it, so the consumer must call ClearActionNeeded itself after acting.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class DoActionVoid : BaseObjectNonActive
    {
        bool _actionNeeded = false;

        public bool ActionNeeded
        {
            get
            {
                return _actionNeeded;
            }
        }

        public void ClearActionNeeded()
        {
            _actionNeeded = false;
        }


        public void SetActionNeeded()
        {            
            _actionNeeded = true;
        }
    }
}
