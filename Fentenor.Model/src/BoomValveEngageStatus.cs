/*
 * Carries a list of boom valve states, which the constructor leaves null.
 */
using Fentenor.Enums;
using System.Collections.Generic;

namespace Fentenor.Model
{
    public class BoomValveEngageStatus
    {
        public List<E_BoomValveState> BoomValveState;
        public BoomValveEngageStatus()
        { }
    }
}
