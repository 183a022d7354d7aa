using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// BaseObjectNonActive with an ActiveState, for rows that are activated and retired
    /// (AssignmentData, DatabaseObject and the repository's entities).
    /// </summary>
    [Serializable]
    public class BaseObject : BaseObjectNonActive
    {
        public E_ActiveState ActiveState { get; set; } = E_ActiveState.Active;
    }
}
