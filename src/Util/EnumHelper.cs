/*
 * Generic wrappers that parse, list and name the members of an enum type T.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talnelia.Util
{
    static class EnumHelper
    {
        public static T GetEntry<T>(string text)
        {
            // Parsing ignores case here, unlike GetValue; an unknown name throws.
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
            // Parsing is case-sensitive, and the boxed enum is unboxed to R, so R must match the
            // enum's underlying type, as int does for an int-based enum, or the cast throws.
            return (R)Enum.Parse(typeof(T), text);
        }
    }
}
