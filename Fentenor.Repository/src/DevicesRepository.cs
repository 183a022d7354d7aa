/*
 * Repository over FentenorDataContext that adds only a file-name constant.
 */
using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
  public class DevicesRepository : BaseRepository<FentenorDataContext>
  {
    const string CODE_FILE = "DevicesRepository";
  }
}
