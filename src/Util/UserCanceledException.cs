/*
 * Declares an exception type with a single constructor that takes no arguments.
 */
using System;

namespace Talnelia.Util
{
    class UserCanceledException: Exception
    {
        /// <summary>
        /// The message text comes from a string table looked up by a numeric key.
        /// </summary>
        public UserCanceledException() : base(DebugGuard.StringTable.Get(105046))
        {
        }
    }
}
