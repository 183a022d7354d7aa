
/*
 * Declares a repository on the Fentenor data context that holds only a code-file name constant.
 */
namespace FenteNor.Repository
{
    public class AdvancedRepository : BaseRepository<FentenorDataContext>
    {
        private const string CODE_FILE = "AdvancedRepository";
    }
}
