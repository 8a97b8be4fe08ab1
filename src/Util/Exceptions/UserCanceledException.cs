using System;

namespace Talnelia.Util.Exceptions
{
    /// <summary>
    /// An <see cref="Exception"/> type that indicates a user-requested action cancelling a process without proceeding forward
    /// </summary>
    internal class UserCanceledException : Exception
    {
        public UserCanceledException() : base("Cancelled by user") { }

        /// <summary>
        /// Chains to the parameterless constructor so the message stays the same whatever the code.
        /// </summary>
        public UserCanceledException(int cancelCode) : this() => CancelCode = cancelCode;

        /// <summary>
        /// Zero when the parameterless constructor was used.
        /// </summary>
        public int CancelCode { get; private set; }
    }
}
