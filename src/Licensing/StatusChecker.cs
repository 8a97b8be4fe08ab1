/*
 * Works out the license status by running a fixed chain of checks against the shared ILicenseCore
 * and writing each intermediate result and the final status onto that core. The chain runs in this
 * order: the product description, the activation read from disk, its signature and its match to
 * this system, then the same three steps for the registration, then the activation and
 * registration license keys, the interval check and finally the expiry date. Most failures set
 * CurrentLicenseStatus, call PerformStatusAction and return. Some failures make a single nested
 * call with allowRecursion false, so the chain goes at most one level deep. Any exception ends in
 * GettingLicenseDataFailed.
 */
using Talnelia.Licensing.Classes;

using System;
using System.IO;

namespace Talnelia.Licensing
{
    internal class StatusChecker : IStatusChecker
    {
        public ILicenseCore Core { get; set; }

        public StatusChecker(ILicenseCore core) => this.Core = core;

        public LicenseCoreBase.LicenseStatus SetLicenseStatus(bool allowRecursion = true, bool user = true)
        {
            try
            {
                // The HTTP client is created only when none exists yet, so a client already set on
                // the core is reused.
                if (Core.Client == null)
                    Core.Client = Core.GetClient(Core.APIAddress);

                if (!Core.SetProductDescription())
                {
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotActivated;
                    Core.PerformStatusAction(false, user);
                    return Core.CurrentLicenseStatus;
                }
                Core.ActivationDto = Core.GetActivationFromDisk();
                if (Core.ActivationDto == null)
                {
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotActivated;
                    Core.PerformStatusAction(false, user);
                    return Core.CurrentLicenseStatus;
                }
                // The flags stored here and below are read again by the combined check before
                // expiry is evaluated.
                Core.ActivationDataOnDiskIsValid = Core.ActivationHasValidSignature(Core.ActivationDto, Core.Key);
                if (!Core.ActivationDataOnDiskIsValid)
                {
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.InvalidActivationOnDisk;
                    Core.PerformStatusAction(false, user);
                    return Core.CurrentLicenseStatus;
                }
                Core.ActivationIsValidOnThisSystem = Core.ActivationIsValidForThisSystem(Core.ActivationDto);
                if (!Core.ActivationIsValidOnThisSystem)
                {
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.InvalidActivationOnSystem;
                    Core.PerformStatusAction(false, user);
                    return Core.CurrentLicenseStatus;
                }
                Core.RegistrationDto = Core.GetRegistrationFromDisk();
                if (Core.RegistrationDto == null)
                {
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotRegistered;
                    Core.PerformStatusAction(false, user);
                    return Core.CurrentLicenseStatus;
                }
                Core.RegistrationDataOnDiskIsValid = Core.RegistrationHasValidSignature(Core.RegistrationDto, Core.Key);
                // With recursion allowed, an unverifiable registration is deleted and the chain
                // runs again with recursion off. That nested call's result is not returned here,
                // so execution carries on to the next check.
                if (!Core.RegistrationDataOnDiskIsValid)
                    if (allowRecursion)
                    {
                        Core.DeleteRegistrationOnDisk();
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotRegistered;
                        // The intermediate action is passed false for the user flag. The nested
                        // call then reports with the caller's flag.
                        Core.PerformStatusAction(false, false);
                        SetLicenseStatus(false, user);
                    }
                    else
                    {
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.InvalidRegistrationOnDisk;
                        Core.PerformStatusAction(false, user);
                        return Core.CurrentLicenseStatus;
                    }

                Core.RegistrationIsValidOnThisSystem = Core.RegistrationIsValidForThisSystem(Core.RegistrationDto);
                if (!Core.RegistrationIsValidOnThisSystem)
                    if (allowRecursion)
                    {
                        Core.DeleteRegistrationOnDisk();
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotRegistered;
                        SetLicenseStatus(false, user);
                    }
                    else
                    {
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.InvalidRegistrationOnSystem;
                        Core.PerformStatusAction(false, user);
                        return Core.CurrentLicenseStatus;
                    }

                // Differing keys always delete the registration and end the call, whatever
                // allowRecursion is.
                Core.LicenseKeyValuesDiffer = Core.LicenseKeysDiffer(Core.ActivationDto, Core.RegistrationDto);

                if (Core.LicenseKeyValuesDiffer)
                {
                    Core.DeleteRegistrationOnDisk();
                    Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NotRegistered;
                    Core.PerformStatusAction(false, user);
                    return Core.CurrentLicenseStatus;
                }

                // The interval is due once IntervalBase plus Interval days lies in the past. With
                // an Interval of 30, it falls due 30 days after the base.
                if (Core.GetDateTimeFromString(Core.RegistrationDto.Registration.IntervalBase).AddDays(Core.RegistrationDto.Registration.Interval) < DateTime.Now)
                {
                    Core.UpdateIntervalStatusAsync();

                    // The nested call reloads RegistrationDto from disk, so the second comparison
                    // below sees any values the update wrote.
                    SetLicenseStatus(false, user);

                    if (Core.GetDateTimeFromString(Core.RegistrationDto.Registration.IntervalBase).AddDays(Core.RegistrationDto.Registration.Interval) < DateTime.Now)
                    {
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.IntervalCheckRequired;
                        Core.PerformStatusAction(false, user);
                        return Core.CurrentLicenseStatus;
                    }
                }

                // All four flags must be true before expiry is looked at. If they are not, control
                // falls through to GettingLicenseDataFailed at the end.
                if (Core.ActivationDataOnDiskIsValid && Core.ActivationIsValidOnThisSystem && Core.RegistrationDataOnDiskIsValid && Core.RegistrationIsValidOnThisSystem)
                {
                    Core.StoreCustomDataInMemory();
                    Core.ExpiryDate = Core.GetDateTimeFromString(Core.RegistrationDto.Registration.ExpiryDate);
                    var dateDifference = Core.ExpiryDate - DateTime.Now;
                    // TimeSpan.Days truncates toward zero. 10.9 days left gives 10, and an expiry
                    // 12 hours ago gives 0, which still counts as NearingExpiration below.
                    Core.DaysRemaining = dateDifference.Days;

                    if (Core.DaysRemaining >= 0 && Core.DaysRemaining <= 10)
                    {
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.NearingExpiration;
                        Core.PerformStatusAction(true, user);
                        return Core.CurrentLicenseStatus;
                    }

                    // This is reached only when DaysRemaining is above 10 or below 0. Above 10 the
                    // expiry date is later than today. Below 0 it is not.
                    if (Core.ExpiryDate.Date > DateTime.Now.Date)
                    {
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.IsRegisteredAndCurrent;
                        return Core.CurrentLicenseStatus;
                    }

                    // At the top level, an expired license triggers an interval call and a nested
                    // run. The status that run leaves on the core is returned.
                    if (Core.Client != null && !String.IsNullOrEmpty(Core.APIAddress) & allowRecursion)
                    {
                        Core.ApiCallIntervalStatusAsync();
                        Core.IntervalSyncCount++;
                        SetLicenseStatus(false, user);
                        return Core.CurrentLicenseStatus;
                    }
                    if (Core.Client != null && !String.IsNullOrEmpty(Core.APIAddress) && !allowRecursion)
                    {
                        Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.IsRegisteredButExpired;
                        Core.PerformStatusAction(true, user);
                        return Core.CurrentLicenseStatus;
                    }
                }
            }
            catch (IOException)
            {
                Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.GettingLicenseDataFailed;
                return Core.CurrentLicenseStatus;
            }
            catch (Exception)
            {
                Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.GettingLicenseDataFailed;
                return Core.CurrentLicenseStatus;
            }
            // This is reached when the four flags are not all true, or when an expired license has
            // no client or API address.
            Core.CurrentLicenseStatus = LicenseCoreBase.LicenseStatus.GettingLicenseDataFailed;

            return Core.CurrentLicenseStatus;
        }
    }
}
