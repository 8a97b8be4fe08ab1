using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Talnelia.Licensing.Entities
{
    // License
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class License
    {
        public int LicenseId { get; set; } // LicenseId (Primary key)
        public int ProductId { get; set; } // ProductId
        public string LicenseKey { get; set; } // LicenseKey
        public int? ActivationsAllowed { get; set; } // ActivationsAllowed
        public int? ActivationsRemaining { get; set; } // ActivationsRemaining
        public System.DateTime? ExpiryDate { get; set; } // ExpiryDate
        public System.DateTime? CreatedOn { get; set; } // CreatedOn
        public System.DateTime? UpdatedOn { get; set; } // UpdatedOn
        public System.DateTime? LatestActivation { get; set; } // LatestActivation
        public string CustomData { get; set; } // CustomData
        public int? SyncInterval { get; set; } // SyncInterval

        // Reverse navigation

        /// <summary>
        /// Child MachineActivations where [MachineActivation].[LicenceId] point to this entity (FK_MachineActivation_License)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<MachineActivation> MachineActivations { get; set; } // MachineActivation.FK_MachineActivation_License

        // Foreign keys

        /// <summary>
        /// Parent Product pointed by [License].([ProductId]) (FK_License_Product)
        /// </summary>
        public virtual Product Product { get; set; } // FK_License_Product

        public License()
        {
            MachineActivations = new System.Collections.Generic.List<MachineActivation>();
        }
    }


    // MachineActivation
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class MachineActivation
    {
        public int ActivationId { get; set; } // ActivationID (Primary key)
        public int LicenceId { get; set; } // LicenceID
        public int ProductId { get; set; } // ProductID
        public string MachineData { get; set; } // MachineData
        public string MachineOsVersion { get; set; } // MachineOSVersion
        public System.DateTime? ActivatedOn { get; set; } // ActivatedOn
        public System.DateTime? LastUpdatedOn { get; set; } // LastUpdatedOn
        public System.DateTime? ExpiryDate { get; set; } // ExpiryDate

        // Reverse navigation

        /// <summary>
        /// Child UserRegistrations where [UserRegistration].[ActivationId] point to this entity (FK_UserRegistration_MachineActivation)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<UserRegistration> UserRegistrations { get; set; } // UserRegistration.FK_UserRegistration_MachineActivation

        // Foreign keys

        /// <summary>
        /// Parent License pointed by [MachineActivation].([LicenceId]) (FK_MachineActivation_License)
        /// </summary>
        public virtual License License { get; set; } // FK_MachineActivation_License

        public MachineActivation()
        {
            UserRegistrations = new System.Collections.Generic.List<UserRegistration>();
        }
    }


    // Product
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class Product
    {
        public int ProductId { get; set; } // ProductID (Primary key)
        public string Name { get; set; } // Name
        public int? MajorVersion { get; set; } // MajorVersion
        public int? MinorVersion { get; set; } // MinorVersion
        public string PublicKey { get; set; } // PublicKey
        public string PrivateKey { get; set; } // PrivateKey

        // Reverse navigation

        /// <summary>
        /// Child Licenses where [License].[ProductId] point to this entity (FK_License_Product)
        /// </summary>
        public virtual System.Collections.Generic.ICollection<License> Licenses { get; set; } // License.FK_License_Product

        public Product()
        {
            Licenses = new System.Collections.Generic.List<License>();
        }
    }


    // UserRegistration
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class UserRegistration
    {
        public int RegistrationId { get; set; } // RegistrationID (Primary key)
        public int ActivationId { get; set; } // ActivationId
        public int LicenseId { get; set; } // LicenseId
        public int ProductId { get; set; } // ProductId
        public string FirstName { get; set; } // FirstName
        public string LastName { get; set; } // LastName
        public string Title { get; set; } // Title
        public string Email { get; set; } // Email
        public string MachineUserName { get; set; } // MachineUserName
        public System.DateTime? CreatedOn { get; set; } // CreatedOn
        public System.DateTime? IntervalBase { get; set; } // IntervalBase
        public int? SyncCount { get; set; } // SyncCount

        // Foreign keys

        /// <summary>
        /// Parent MachineActivation pointed by [UserRegistration].([ActivationId]) (FK_UserRegistration_MachineActivation)
        /// </summary>
        public virtual MachineActivation MachineActivation { get; set; } // FK_UserRegistration_MachineActivation

        public UserRegistration()
        {
        }
    }

}
