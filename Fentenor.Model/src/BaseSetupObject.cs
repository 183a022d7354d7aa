using System;

namespace Fentenor.Model
{
    /// <summary>
    /// Base of the setup models that are saved as JSON files and setup profiles.
    /// </summary>
    [Serializable]
    public class BaseSetupObject
    {
        /// <summary>
        /// Key of the model's setup profile.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();
    }
}
