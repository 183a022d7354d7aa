/*
 * Polygon kinds: Inclusion 0, Exclusion 1 and Open 2. Normal and Include are aliases of Inclusion.
 */
namespace Fentenor.Enums
{
    public enum E_PolygonType
    {
        Inclusion = 0,
        Exclusion,
        Open,
        Normal = Inclusion,
        Include = Inclusion
    }
}
