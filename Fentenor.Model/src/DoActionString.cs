/*
 * Pairs a pending-action flag with a string payload. SetActionNeeded raises the flag and stores
 * the string, and a consumer that polls ActionNeeded takes it with GetDataAndClearActionNeeded,
 * which lowers the flag.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class DoActionString : BaseObjectNonActive
    {
        bool _actionNeeded = false;
        string _newData;

        public bool ActionNeeded
        {
            get
            {
                return _actionNeeded;
            }
        }


        public string GetDataAndClearActionNeeded()
        {
            _actionNeeded = false;
            return _newData;
        }

        public void SetActionNeeded(string pNewData)
        {            
            _actionNeeded = true;
            _newData = pNewData;
        }


        /// <summary>
        /// Leaves the flag raised, and returns null if nothing has been set yet.
        /// </summary>
        public string GetDataOnly()
        {
            return _newData;
        }


        public void ClearActionNeeded()
        {
            _actionNeeded = false;
        }
    }
}
