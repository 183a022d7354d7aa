/*
 * Repository over FentenorDataContext whose only member is a file-name constant.
 */
namespace FenteNor.Repository
{
  public class PatternSwathRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "PatternSwathRepository";

  }
}
