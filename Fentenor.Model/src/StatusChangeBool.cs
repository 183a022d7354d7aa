/*
 * Tracks a bool status and a changed flag for a poller. With compare on, SetStatusChange raises
 * the flag only when the value differs from the stored one, or on the first set after construction
 * or after ResetCompare. With compare off, every set raises it. The value is kept as a three-state
 * enum, so "nothing stored yet" is distinct from both true and false.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class StatusChangeBool : BaseObjectNonActive
    {
        bool _statusChanged = false;
        E_Tristate _newData = E_Tristate.triNotYet;
        bool _compare = false;

        public StatusChangeBool(bool DoCompare)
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

        public bool GetDataAndClearStatusChanged()
        {
            _statusChanged = false;
            // Returns false while nothing has been stored, because triNotYet is not triTrue.
            return (_newData == E_Tristate.triTrue);
        }

        /// <summary>
        /// Leaves the changed flag alone and only makes the next compared set count as a change,
        /// even if it repeats the old value.
        /// </summary>
        public void ResetCompare()
        {
            _newData = E_Tristate.triNotYet;
        }

        private E_Tristate ConvertFromBool(bool input)
        {
            return (input == true) ? E_Tristate.triTrue : E_Tristate.triFalse;      
        }

        public void SetStatusChange(bool pNewData)
        {
            if (_compare)
            {
                if (_newData == E_Tristate.triNotYet)
                {
                    _statusChanged = true;
                    _newData = ConvertFromBool(pNewData);
                }
                else
                {
                    if (_newData != ConvertFromBool(pNewData))
                    {
                        _statusChanged = true;
                        _newData = ConvertFromBool(pNewData);
                    }
                }
            }
            else
            {
                _statusChanged = true;
                _newData = ConvertFromBool(pNewData);
            }            
        }

        enum E_Tristate
        {
            triTrue,
            triFalse,
            triNotYet
        }
    }
}
