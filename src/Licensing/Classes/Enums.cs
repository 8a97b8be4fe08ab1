using System;
using System.Collections.Generic;
using System.Linq;

namespace Talnelia.Licensing.Classes
{
    /// <summary>
    /// Provides validation, conversion, and localization support for enum values.
    /// </summary>
    internal static class Enums
    {
        /// <summary>
        /// Get an entry from an enum based on its name.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="text">Name of the enum.</param>
        /// <returns>Enum value specified by name.</returns>
        public static T GetEntry<T>(string text)
        {
            // Matching ignores case. Numeric strings also parse, and an unknown name throws
            // ArgumentException.
            return (T)Enum.Parse(typeof(T), text, true);
        }

        /// <summary>
        /// Get a list of all the entries in an enum.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <returns>All entries in an enum.</returns>
        public static IEnumerable<T> GetEntries<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        /// <summary>
        /// Get a list of all the entry names in an enum.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <returns>All entry names in an enum.</returns>
        public static IEnumerable<string> GetNames<T>()
        {
            return Enum.GetNames(typeof(T)).Cast<string>();
        }

        /// <summary>
        /// Get an enum name by value.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="value">Enum value.</param>
        /// <returns>Enum name.</returns>
        public static string GetName<T>(int value)
        {
            // Returns null when no member has that value.
            return Enum.GetName(typeof(T), value);
        }

        /// <summary>
        /// Get the integer value of an enum.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <param name="text">Name of the enum.</param>
        /// <returns>The value of an enum.</returns>
        public static int GetValue<T>(string text)
        {
            return GetValue<T, int>(text);
        }

        /// <summary>
        /// Get the value of an enum.
        /// </summary>
        /// <typeparam name="T">Enum type.</typeparam>
        /// <typeparam name="R">Value of the enum.</typeparam>
        /// <param name="text">Name of the enum.</param>
        /// <returns>The value of an enum.</returns>
        public static R GetValue<T, R>(string text)
        {
            // Matching here is case-sensitive. Unboxing requires R to be exactly the enum's
            // underlying type, such as int for a default enum, or it throws InvalidCastException.
            return (R)Enum.Parse(typeof(T), text);
        }
    }
}
