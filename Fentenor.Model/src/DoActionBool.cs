/*
 * Pairs a pending-action flag with a bool payload. SetActionNeeded raises the flag and stores the
 * value, and a consumer that polls ActionNeeded takes the value with GetDataAndClearActionNeeded,
 * which lowers the flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class DoActionBool : BaseObjectNonActive
    {
        bool _actionNeeded = false;
        bool _newData;

        public bool ActionNeeded
        {
            get
            {
                return _actionNeeded;
            }
        }

        public bool GetDataAndClearActionNeeded()
        {
            _actionNeeded = false;
            return _newData;
        }

        public void SetActionNeeded(bool pNewData)
        {            
            _actionNeeded = true;
            _newData = pNewData;
        }


        /// <summary>
        /// Leaves the flag raised, and returns false if nothing has been set yet.
        /// </summary>
        public bool GetDataOnly()
        {
            return _newData;
        }


        public void ClearActionNeeded()
        {
            _actionNeeded = false;
        }
    }
}
