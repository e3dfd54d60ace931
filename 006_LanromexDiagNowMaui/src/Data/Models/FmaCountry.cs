/*
 * Supplies the fixed list of countries offered for aftermarket sign-in. Each country has a
 * two-letter ISO country code and an English name.
 */
namespace Lanromex.DiagNow.Maui.Data.Models
{
    /// <summary>
    /// A country an aftermarket user can sign in from.
    /// </summary>
    public class FmaCountry
    {
        public FmaCountry(string code, string englishName)
        {
            Code = code;
            EnglishName = englishName;
        }

        public string Code { get; }
        public string EnglishName { get; }

        /// <summary>
        /// The list is static, so it is built once and shared. It is ordered by English name, which
        /// puts GB under "United Kingdom".
        /// </summary>
        public static List<FmaCountry> Countries { get; } = new List<FmaCountry>
        {
            new FmaCountry("AU", "Australia"),
            new FmaCountry("BR", "Brazil"),
            new FmaCountry("CA", "Canada"),
            new FmaCountry("FR", "France"),
            new FmaCountry("DE", "Germany"),
            new FmaCountry("IT", "Italy"),
            new FmaCountry("MX", "Mexico"),
            new FmaCountry("ES", "Spain"),
            new FmaCountry("GB", "United Kingdom"),
            new FmaCountry("US", "United States"),
        };
    }
}
