/*
 * Contract for objects exposing a read-write warning state, angle and byte identifier.
 */
namespace Fentenor.Model
{
    public interface IWarningContact
    {
        double WarningState { get; set; }
        double WarningAngle { get; set; }
        byte InternalWarningId { get; set; }
    }
}
