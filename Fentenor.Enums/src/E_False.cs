namespace Fentenor.Enums
{
    /// <summary>
    /// Stored flag of Company.Dealer; the repository selects dealers by comparing with False. Only
    /// the member the code names is written; False is the zero of the int column.
    /// </summary>
    public enum E_False
    {
        False = 0,
    }
}
