using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;

namespace LoadResources
{
    /// <summary>Language packs: the translations of the texts of the program, whose source language is French.</summary>
    public static class LoadPack
    {
        /// <summary>The packs already loaded, by two-letter language name.</summary>
        private static readonly ConcurrentDictionary<string, Dictionary<string, string>> Packs = new ConcurrentDictionary<string, Dictionary<string, string>>();

        /// <summary>The culture the program renders in, read each time it is asked for.</summary>
        public static CultureInfo CurrentCulture
        {
            get { return CultureInfo.CurrentCulture; }
        }

        /// <summary>The product name of the entry assembly.</summary>
        public static string ProductName
        {
            get { return Assembly.GetEntryAssembly()?.GetCustomAttribute<AssemblyProductAttribute>()?.Product; }
        }

        /// <summary>Translates a text into the language of a culture.</summary>
        /// <param name="culture">The culture to translate it into.</param>
        /// <param name="txt">The French text.</param>
        /// <returns>The translation from the pack of that language, else the text itself.</returns>
        public static string Translate(CultureInfo culture, string txt)
        {
            var pack = Packs.GetOrAdd(culture.TwoLetterISOLanguageName, LoadLang);
            return pack.TryGetValue(txt, out var traduction) ? traduction : txt;
        }

        /// <summary>Translates a text into the current language.</summary>
        /// <param name="txt">The French text.</param>
        /// <returns>The translated text.</returns>
        public static string Translate(string txt)
        {
            return Translate(CurrentCulture, txt);
        }

        /// <summary>Translates a text into the language of a culture, then formats it in that culture.</summary>
        /// <param name="culture">The culture to render it in.</param>
        /// <param name="txt">The French text, a composite format string.</param>
        /// <param name="args">The arguments to format.</param>
        /// <returns>The translated and formatted text.</returns>
        public static string StringLangFormat(CultureInfo culture, string txt, object[] args)
        {
            return string.Format(culture, Translate(culture, txt), args);
        }

        /// <summary>Translates a text into the current language, then formats it in the current culture.</summary>
        /// <param name="txt">The French text, a composite format string.</param>
        /// <param name="args">The arguments to format.</param>
        /// <returns>The translated and formatted text.</returns>
        public static string StringFormat(string txt, params object[] args)
        {
            return StringLangFormat(CurrentCulture, txt, args);
        }

        /// <summary>Reads the pack of a language: one line per text, the French text, a tab, the translation.</summary>
        /// <param name="langue">The two-letter language name.</param>
        /// <returns>The translations by French text, empty when there is no pack.</returns>
        private static Dictionary<string, string> LoadLang(string langue)
        {
            var pack = new Dictionary<string, string>();
            var fichier = Path.Combine(AppContext.BaseDirectory, "Lang", langue + ".txt");
            if (File.Exists(fichier))
            {
                foreach (var ligne in File.ReadAllLines(fichier))
                {
                    var champs = ligne.Split('\t');
                    if (champs.Length == 2)
                        pack[champs[0]] = champs[1];
                }
            }
            return pack;
        }
    }
}
