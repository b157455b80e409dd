namespace LoadResources
{
    /// <summary>Addon methods for localized strings.</summary>
    public static class StringAddons
    {
        /// <summary>Converts a string to a localizable string (it won't be translated into the current culture until it is rendered culture).</summary>
        /// <param name="str">The string it translate into.</param>
        /// <returns>The localizable string.</returns>
        public static LString ToLString(this string str)
        {
            // No arguments are stored, so rendering skips formatting and only looks up the
            // translation of the text.
            return new LString(str);
        }


        /// <summary>Converts a string to a localizable string (it won't be translated into the current culture until it is rendered culture).</summary>
        /// <param name="str">The string it translate into.</param>
        /// <param name="args">Arguments for the string.</param>
        /// <returns>The localizable string.</returns>
        public static LString ToLString(this string str, params object[] args)
        {
            // An empty args array is kept as an empty array rather than null, so rendering still
            // goes through the formatting path.
            return new LString(str, args);
        }
    }
}
