/*
 * Declares a repository on the Fentenor data context whose body holds only a code-file name
 * constant.
 */
using Fentenor.Enums;
using Fentenor.Model;
using System.Data.Entity;

namespace FenteNor.Repository
{
    public class ApplicationSetupRepository : BaseRepository<FentenorDataContext>
    {
        private const string CODE_FILE = "ApplicationSetupRepository";
    }
}
