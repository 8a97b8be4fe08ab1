/*
 * Thin generic wrappers over System.Enum for parsing names and listing an enum's values and names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talnelia.Util
{
    internal static class EnumHelpers
    {
        //*******************************************************************************************
        #region Public Methods

        public static T GetEntry<T>(string text)
        {
            // Parsing here ignores case; an unknown name throws ArgumentException.
            return (T)Enum.Parse(typeof(T), text, true);
        }

        public static IEnumerable<T> GetEntries<T>()
        {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static IEnumerable<string> GetNames<T>()
        {
            return Enum.GetNames(typeof(T));
        }

        /// <summary>
        /// Returns null when no member has that value.
        /// </summary>
        public static string GetName<T>(int value)
        {
            return Enum.GetName(typeof(T), value);
        }

        public static int GetValue<T>(string text)
        {
            return GetValue<T, int>(text);
        }

        public static R GetValue<T, R>(string text)
        {
            // Parsing here is case-sensitive. The parsed enum is unboxed to R, so R must be T or
            // T's underlying type; with a byte-based enum, GetValue<T> throws
            // InvalidCastException.
            return (R)Enum.Parse(typeof(T), text);
        }
        #endregion
    }
}
