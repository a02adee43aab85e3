namespace LocalUtilities
{
    /// <summary>
    /// Thin wrappers over Substring, so a length or start outside the text throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    public static class strFunction
    {
        #region Functions to support calculation
        // Takes the left n number of characters out of the parsed string
        // --- Use: left("string", x_int); 
        public static string left(string text, int length)
        {
            return text.Substring(0, length);
        }
        
        // Takes the right n number of characters out of the parsed string        
        // --- Use: right("string", x_int);
        public static string right(string text, int length)
        {
            // right("string", 2) starts at 6 - 2 = 4 and gives "ng".
            return text.Substring(text.Length - length, length);
        }

        // Takes the middle n number of characters out of the parsed string, starting at (start) and taking (length) characters
        // --- Use: mid("string", start, length);
        public static string mid(string text, int start, int length)
        {
            // The third argument is a count, so mid("string", 1, 3) gives "tri".
            return text.Substring(start, length);
        }

        // Takes the middle n number of characters out of the parsed string, starting at (start) to the very end of the parsed string
        // --- Use: mid("string", start_int);
        public static string mid(string text, int start)
        {
            // mid("string", 2) gives "ring".
            return text.Substring(start, text.Length - start);
        }
        #endregion
    }
}
