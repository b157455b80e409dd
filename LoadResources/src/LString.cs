using System.Collections.Concurrent;
using System.Globalization;

namespace LoadResources
{
    /// <summary>A string which will be translated when it is rendered.</summary>
    public class LString : ILString
    {
        /// <summary>The placeholder string for an empty string.</summary>
        public static readonly LString Empty = new LString("");

        /// <summary>The text of the string.</summary>
        public readonly string Txt;
        /// <summary>The arguments to apply when generating the string.</summary>
        public readonly object[] Args;

        /// <summary>Creates a localizable string.</summary>
        /// <param name="txt">The text of the string.</param>
        public LString(string txt)
        {
            Txt = txt;
            // Null Args marks a string with no formatting values; Translate relies on this to
            // choose the plain lookup over formatting.
            Args = null;
        }


        /// <summary>Creates a localizable string.</summary>
        /// <param name="txt">The text of the string.</param>
        /// <param name="arg1">An arg to apply when generating the string.</param>
        public LString(string txt, object arg1)
        {
            Txt = txt;
            Args = new object[] { arg1 };
        }


        /// <summary>Creates a localizable string.</summary>
        /// <param name="txt">The text of the string.</param>
        /// <param name="arg1">An arg to apply when generating the string.</param>
        /// <param name="arg2">An arg to apply when generating the string.</param>
        public LString(string txt, object arg1, object arg2)
        {
            Txt = txt;
            Args = new object[] { arg1, arg2 };
        }


        /// <summary>Creates a localizable string.</summary>
        /// <param name="txt">The text of the string.</param>
        /// <param name="args">Args to apply when generating the string.</param>
        public LString(string txt, object[] args)
        {
            Txt = txt;
            // The array is stored as given, not copied, so later changes to the caller's array
            // show up in every later rendering.
            Args = args;
        }


        /// <summary>Translates the variable into the current culture translation.</summary>
        /// <param name="renderCulture">The culture to render it for (null for current).</param>
        /// <returns>Gets the string in the current culture.</returns>
        public string Translate(CultureInfo renderCulture = null)
        {
            if (renderCulture == null)
            {
                // The culture is read at render time, not at construction, so a language switch
                // after creation changes the output.
                renderCulture = LoadPack.CurrentCulture;
            }
            if (Args == null)
            {
                return LoadPack.Translate(renderCulture, Txt);
            }
            // Non-null Args, even an empty array, always go through formatting, so literal braces
            // in Txt are only read as plain text when Args is null.
            return LoadPack.StringLangFormat(renderCulture, Txt, Args);
        }


        /// <summary>Converts the object into a string.</summary>
        /// <returns>The text after translation.</returns>
        public override string ToString()
        {
            // Rendering uses the current culture each time it is called, so two calls can give
            // different text.
            return Translate();
        }
    }
}
