using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
  /// <summary>
  /// Represents repository services used by the dbo.Assignment database entity and related entities.
  /// </summary>
  public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
  {
  }
}
