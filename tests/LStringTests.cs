/*
 * Checks that a localizable string translated by the language packs is rendered in the culture it
 * is asked for. Its arguments are formatted in that same culture.
 */
using System.Globalization;
using LoadResources;
using Xunit;

namespace tests
{
    /// <summary>Localizable strings rendered through the language packs.</summary>
    public class LStringTests
    {
        [Fact]
        public void TraduitDepuisLePackEtLaisseLeFrancaisSansPack()
        {
            // Both en-GB and en use the "en" pack. A text missing from a pack, or a culture with
            // no translation, gives back the French.
            Assert.Equal("Hello,", "Bonjour,".ToLString().Translate(new CultureInfo("en-GB")));
            Assert.Equal("Texte sans traduction", "Texte sans traduction".ToLString().Translate(new CultureInfo("en")));
            Assert.Equal("Bonjour,", "Bonjour,".ToLString().Translate(new CultureInfo("de-DE")));
        }

        [Fact]
        public void FormateLesArgumentsDansLaCultureDeRendu()
        {
            var texte = "Ville localisée : latitude {0}, longitude {1}".ToLString(48.5m, 2.25m);
            // The same arguments are written with a comma in fr-FR and a dot in en-US.
            Assert.Equal("Ville localisée : latitude 48,5, longitude 2,25", texte.Translate(new CultureInfo("fr-FR")));
            Assert.Equal("Town located: latitude 48.5, longitude 2.25", texte.Translate(new CultureInfo("en-US")));
        }

        [Fact]
        public void UnChangementDeLangueApresCreationChangeLeRendu()
        {
            var texte = "Bonjour,".ToLString();
            // The text is rendered when ToString is called, so changing the culture after the text
            // is made changes its rendering.
            CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
            Assert.Equal("Bonjour,", texte.ToString());
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            Assert.Equal("Hello,", texte.ToString());
        }

        [Fact]
        public void ArgsNullSansFormatageEtTableauVideFormate()
        {
            // With null arguments, the text is returned without formatting, so the doubled braces
            // stay. An empty array still goes through formatting and gives "{a}".
            Assert.Equal("{{a}}", new LString("{{a}}", (object[])null).Translate(CultureInfo.InvariantCulture));
            Assert.Equal("{a}", "{{a}}".ToLString(new object[0]).Translate(CultureInfo.InvariantCulture));
        }
    }
}
