/*
 * Generic helpers that parse enum names and list an enum's values and names through System.Enum,
 * keyed by the type argument T.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Talnelia.Util {
    static class Enums {
        /// <summary>
        /// Syntax details at https://msdn.microsoft.com/en-us/library/system.enum.parse(v=vs.110).aspx
        /// </summary>
        public static T GetEntry<T>(string text) {
            // Parsing ignores case, so "red" matches a member named Red; an unknown name throws.
            return (T)Enum.Parse(typeof(T), text, true);
        }

        public static IEnumerable<T> GetEntries<T>() {
            return Enum.GetValues(typeof(T)).Cast<T>();
        }

        public static IEnumerable<string> GetNames<T>() {
            return Enum.GetNames(typeof(T));
        }

        public static string GetName<T>(int value) {
            return Enum.GetName(typeof(T), value);
        }

        #region Extensions methods that may not be useful, were exploratory

        public static int GetValue<T>(string text) {
            return GetValue<T, int>(text);
        }

        /// <summary>
        /// Unlike GetEntry this parse is case-sensitive; the boxed enum is cast straight to R.
        /// </summary>
        public static R GetValue<T, R>(string text) {
            return (R)Enum.Parse(typeof(T), text);
        }
        #endregion

    }
}
