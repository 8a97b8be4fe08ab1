using System;

namespace Talnelia.Util.Exceptions
{
    /// <summary>
    /// An <see cref="Exception"/> type that indicates some invalid data were introduced/stored
    /// </summary>
    internal class InvalidDataException : Exception
    {
        /// <summary>
        /// The prefix puts the description on its own line, so callers pass only what was wrong,
        /// not a full sentence.
        /// </summary>
        public InvalidDataException(string message) : base($"Invalid data introduced:{Environment.NewLine}{message}") { }

        /// <summary>
        /// Returns the value as text. Throws when it is null, converts to "", or fails the
        /// requested number or boolean parse.
        /// </summary>
        public static string CheckData(object valueToCheck, string valueDescription, 
            bool numberExpected = false, bool booleanExpected = false)
        {
            if (valueToCheck == null) //some kind of generics capture issues generate a null
                valueToCheck = ""; //avoid unexpected behaviors

            //lose all datatype
            var valueToCheckAsString = valueToCheck.ToString();
            // The two flags are checked independently; the parsed values are discarded, and the
            // float parse follows the current culture.
            if ((valueToCheckAsString == "")
                || (numberExpected && !float.TryParse(valueToCheckAsString, out var number))
                || (booleanExpected && !bool.TryParse(valueToCheckAsString, out var boolean)))
                throw new InvalidDataException(valueDescription);
            return valueToCheckAsString;
        }
    }
}
