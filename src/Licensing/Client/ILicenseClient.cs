using System;

namespace Talnelia.Licensing.Client
{
    /// <summary>
    /// Interface to make adding intellisense documentation possible if implementation on other local languages occur.
    /// </summary>
    public interface ILicenseClient
    {
        string ProductDescription { get; }

        DateTime ExpiryDate { get; }

        bool IsNearingExpiration { get; }

        string NearingExpirationWarningText { get; }

        string LicenseKey { get; }

        string EncryptionKey { get; }

        string CustomData { get; }

        /// <summary>
        /// The interval dates are kept apart from ExpiryDate, each with its own nearing flag and
        /// warning text.
        /// </summary>
        DateTime IntervalBase { get; }

        DateTime IntervalExpiryDate { get; }

        bool IsNearingIntervalCheck { get; }

        string NearingIntervalCheckWarningText { get; }

        /// <summary>
        /// Performs the initial License check. Using a local cache file (if exists), otherwise checks license validity which
        /// returns the message if the license is invalid
        /// </summary>
        bool IsLicenseStatusOK(bool userContext = true, bool showExpirationNotice = true);

        /// <summary>
        /// Returns nothing, so callers get no signal whether the usage report was delivered.
        /// </summary>
        void SendUsageData(string feature);

        /// <summary>
        /// Provide additional method in case the calling user wants to perform nice feature like download additional option
        /// regardless whether license server is live or not
        /// </summary>
        bool TestConnectionToLicenseServer(bool throwException = true);
    }
}
