namespace Fentenor.Enums
{
    /// <summary>
    /// Type of the DataBaseId of the Setups bottom control buttons. No member is named anywhere yet.
    /// </summary>
    public enum E_DatabaseId
    {
    }
}
