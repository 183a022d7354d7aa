using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Interfaces;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Adds the swathing built on the polygon-pattern page (013 EnterPolyPatternViewModel) to
        /// the job, as AddSinglePatternToJob does for one pattern: it joins the job's swathing list
        /// and becomes the current swathing. False when there is nothing to add.
        /// </summary>
        public bool AddPatternToJob(Swathing swathing)
        {
            return AddSinglePatternToJob(swathing);
        }
    }
}
