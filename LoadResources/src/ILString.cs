using System.Globalization;

namespace LoadResources
{
    /// <summary>Interface for a string, which might return a translated value (when translate is called with language).</summary>
    public interface ILString
    {
        /// <summary>Translates the localizable string into the renderCulture language.</summary>
        /// <param name="renderCulture">The culture to translate it into (null for current).</param>
        /// <returns>The translated string.</returns>
        string Translate(CultureInfo renderCulture = null);
    }
}
