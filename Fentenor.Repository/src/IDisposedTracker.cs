/*
 * Contract for objects that expose a settable flag recording their disposal.
 */
namespace Fentenor.Repository
{
    public interface IDisposedTracker
    {
        bool IsDisposed { get; set; }
    }
}
