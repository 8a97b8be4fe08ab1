/*
 * Defines the license states and user prompt kinds used by the licensing controls, and turns a
 * prompt into the English text shown to the user. UserPromptMessage is the single entry point. It
 * switches on the prompt and returns fixed text for most cases. For the rest it fills dates or the
 * product description from the LicenseClient it is given. LicenseStatus is declared here but is
 * not read by that method.
 */
using System;
using Talnelia.Licensing.Client;

namespace Talnelia.Licensing.Controls
{
    static class ControlStatus
	{
        /// <summary>
        /// The possible outcomes of a license check. Only NotSet has an explicit value; every other
        /// member takes the next integer in declaration order.
        /// </summary>
        public enum LicenseStatus
        {
            /// <summary>
            /// As the zero member, NotSet is what an unassigned LicenseStatus field holds. The rest
            /// follow from it: IntervalCheckRequired is 1 and NotRegistered is 9, so inserting a
            /// member shifts the value of every member after it.
            /// </summary>
            NotSet = 0,
            IntervalCheckRequired,
            InvalidActivationOnDisk,
            InvalidActivationOnSystem,
            InvalidRegistrationOnDisk,
            InvalidRegistrationOnSystem,
            IsRegisteredAndCurrent,
            IsRegisteredButExpired,
            NotActivated,
            NotRegistered
        }

        /// <summary>
        /// Each step or outcome of connecting, activating, deactivating and registering that the UI
        /// can report. Members start at 0 with Activating, and their values follow declaration
        /// order.
        /// </summary>
        public enum UserPrompt
        {
            Activating,
            ActivationDataIsInvalidOnDisk,
            ActivationDataIsInvalidForSystem,
            ActivationDataNotReceived,
            ActivationInvalidProductId,
            ActivationIsMissing,
            ActivationLimitReached,
            ActivationNotAllowed,
            ActivationSucceeded,
            Connecting,
            ConnectionFailed,
            ConnectionSucceededActivation,
            ConnectionSucceededRegistration,
            Deactivating,
            DeactivationFailed,
            DeactivationSucceeded,
            ExistingRegistrationInfo,
            InternalServerError,
            IOActivationToDiskError,
            IORegistrationToDiskError,
            LicenseHasExpired,
            LicenseKeyIsInvalid,
            LicenseKeyNotFoundOnDisk,
            IntervalSyncRequired,
            Registering,
            RegistrationDataIsInvalidOnDisk,
            RegistrationDataIsInvalidForSystem,
            RegistrationDataNotReceived,
            RegistrationSucceeded
        }

        /// <summary>
        /// Maps a prompt to its message. client is read only for ActivationSucceeded,
        /// ExistingRegistrationInfo, LicenseHasExpired, LicenseKeyIsInvalid and
        /// IntervalSyncRequired, so it must be non-null for those five. All other prompts return
        /// their text without touching it. Multi-line messages are joined with Environment.NewLine,
        /// so the line breaks follow the platform.
        /// </summary>
        internal static string UserPromptMessage(UserPrompt prompt, LicenseClient client)
        {
            // The shared support sentence. It is appended as the last line of the error messages
            // that ask the user to get help.
            var contact = "Please contact us at license.support@licensing.example for technical assistance.";
            switch (prompt) {
                case UserPrompt.Activating:
                    return "Activating software...";
                case UserPrompt.ActivationDataNotReceived:
                    return "No valid data retrieved from license server." + Environment.NewLine + contact;
                case UserPrompt.ActivationInvalidProductId:
                    return "The License Key you entered is licensed to a different software." + Environment.NewLine + "Please try another license key.";
                case UserPrompt.ActivationIsMissing:
                    return "The software is not yet licensed on this computer." + Environment.NewLine + contact;
                case UserPrompt.ActivationLimitReached:
                    return "The License Key you entered has reached the allowed number of activations." + Environment.NewLine + "Please try another license key.";
                case UserPrompt.ActivationNotAllowed:
                    return "Your license does not authorize you to activate this software on this computer." + Environment.NewLine + "Please try another license key.";
                // The on-disk and for-system activation failures deliberately share one revocation
                // message, so the user cannot tell which check failed.
                case UserPrompt.ActivationDataIsInvalidOnDisk:
                case UserPrompt.ActivationDataIsInvalidForSystem:
                    return "The software licensing mechanism has been tampered." + Environment.NewLine + "Your license for this software has been revoked. Any further use of this software will be in violation of copyright laws." + Environment.NewLine + contact;
                case UserPrompt.ActivationSucceeded:
                    // A null ProductDescription formats as an empty string here, giving " is
                    // successfully licensed on this computer."
                    return string.Format("{0} is successfully licensed on this computer.", client.ProductDescription);
                case UserPrompt.Connecting:
                    return "Connecting to the license server...";
                case UserPrompt.ConnectionFailed:
                    return "Licensing server is currently unavailable." + Environment.NewLine + "Please try again in a moment...";
                // The activation and registration connection steps report the same text; only the
                // caller's prompt value tells them apart.
                case UserPrompt.ConnectionSucceededActivation:
                case UserPrompt.ConnectionSucceededRegistration:
                    return "Connection to server succeeded." + Environment.NewLine + "Processing response...";
                case UserPrompt.Deactivating:
                    return "Deactivating your software...";
                case UserPrompt.DeactivationFailed:
                    return "Software is not deactivated using this key." + Environment.NewLine + "Invalid key or your license has been revoked...";
                case UserPrompt.DeactivationSucceeded:
                    return "Activation key has been deactivated;" + Environment.NewLine + "Software has been deactivated from this computer.";
                case UserPrompt.ExistingRegistrationInfo:
                    // Shows two different dates: the overall license expiry in {0} and the end of
                    // the current interval in {1}. ToShortDateString formats both in the current
                    // culture.
                    return String.Format("License is valid until {0}" + Environment.NewLine + "Current interval is valid until {1}" + Environment.NewLine + "Please select a new registration if you want to change the expiry date.", client.ExpiryDate.ToShortDateString(), client.IntervalExpiryDate.ToShortDateString());
                case UserPrompt.InternalServerError:
                    return "Licensing Server is experiencing technical difficulties." + Environment.NewLine + "Please try again in a moment...";
                case UserPrompt.IOActivationToDiskError:
                    return "Software is successfully activated, but..." + Environment.NewLine + "No write access on the local disk to store activation data.";
                case UserPrompt.IORegistrationToDiskError:
                    return "Software is successfully registered, but..." + Environment.NewLine + "Please try another license key.";
                case UserPrompt.LicenseHasExpired:
                    // Takes the expiry date from the client at the time of the call, not from the
                    // prompt.
                    return String.Format("You license for this software has expired on {0}." + Environment.NewLine + "Please register to extend your use of this software.", client.ExpiryDate.ToShortDateString());
                case UserPrompt.LicenseKeyIsInvalid:
                    // The placeholder is " for : " plus the description when ProductDescription
                    // has text, and empty when it is null or empty.
                    return String.Format("The License Key you entered is not recognized by the license server." + Environment.NewLine + "Please try another license key to license {0}.", !String.IsNullOrEmpty(client.ProductDescription) ? " for : " + client.ProductDescription : "");
                case UserPrompt.LicenseKeyNotFoundOnDisk:
                    return "The license key was not found on the local disk.";
                case UserPrompt.IntervalSyncRequired:
                    // The date shown is client.IntervalBase, not ExpiryDate. The grace period is
                    // described relative to that base date.
                    return string.Format("License key or registration needs to be verified" + Environment.NewLine + "if it was not compromised within the grace period from {0}" + Environment.NewLine + "after the expiry date.", client.IntervalBase.ToShortDateString());
                case UserPrompt.Registering:
                    return "Registering software...";
                case UserPrompt.RegistrationDataIsInvalidOnDisk:
                case UserPrompt.RegistrationDataIsInvalidForSystem:
                    return "The software licensing mechanism has been tampered." + Environment.NewLine + "Your registration for this software has been revoked. Any further use of this software will be in violation of copyright laws." + Environment.NewLine + contact;
                case UserPrompt.RegistrationDataNotReceived:
                    return "No valid registration data provided";
                case UserPrompt.RegistrationSucceeded:
                    return "Software registration succeeded.";
                // Every UserPrompt member has a case above. This branch is reached only for an
                // integer cast to UserPrompt outside the declared range, and callers then get an
                // empty string rather than an exception.
                default:
                    return String.Empty;
            }
        }
	}
}
