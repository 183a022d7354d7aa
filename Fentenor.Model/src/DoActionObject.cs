/*
 * Pairs a pending-action flag with an object payload. SetActionNeeded raises the flag and stores
 * the object, and a consumer that polls ActionNeeded takes it with GetDataAndClearActionNeeded,
 * which lowers the flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class DoActionObject : BaseObjectNonActive
    {
        bool _actionNeeded = false;
        object _newData;

        public bool ActionNeeded
        {
            get
            {
                return _actionNeeded;
            }
        }


        public object GetDataAndClearActionNeeded()
        {
            _actionNeeded = false;
            return _newData;
        }

        public void SetActionNeeded(object pNewData)
        {            
            _actionNeeded = true;
            _newData = pNewData;
        }


        /// <summary>
        /// Leaves the flag raised, and returns null if nothing has been set yet.
        /// </summary>
        public object GetDataOnly()
        {
            return _newData;
        }


        public void ClearActionNeeded()
        {
            _actionNeeded = false;
        }
    }
}
