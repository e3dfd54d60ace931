namespace Lanromex.Jalrenor.Data.Zentanix.Models
{
    /// <summary>
    /// The "type" attribute of a TSB-SSMs article: a technical service bulletin or a special
    /// service message.
    /// </summary>
    public enum ArticleType
    {
        TSB,
        SSM
    }

    /// <summary>
    /// The user type of the token and security requests; the same names as the app's user types.
    /// </summary>
    public enum UserTypeType
    {
        DEALER,
        AFTERMARKET
    }
}
