/*
 * Latches a model-changed flag. SetModelChanged raises it, and GetAndClearModelChanged returns it
 * and lowers it, so repeated raises between polls are reported as a single true.
 */
using System;

namespace Fentenor.Model
{
    [Serializable()]
    public class ModelChange : BaseObjectNonActive
    {
        bool _modelChanged = false;
        public bool GetAndClearModelChanged()
        {
            bool _localModelChanged = _modelChanged;
            _modelChanged = false;
            return _localModelChanged;
        }

        public void SetModelChanged()
        {
            _modelChanged = true;
        }
    }
}
