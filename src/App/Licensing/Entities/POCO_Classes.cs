using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;

namespace Talnelia.App.Licensing.Entities
{
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class License
    {
        public int LicenseId { get; set; }
        public int ProductId { get; set; }
        public string LicenseKey { get; set; }
        public int? ActivationsAllowed { get; set; }
        public int? ActivationsRemaining { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? UpdatedOn { get; set; }
        public DateTime? LatestActivation { get; set; }
        public string CustomData { get; set; }
        public int? SyncInterval { get; set; }

        // Reverse navigation
        public virtual ICollection<MachineActivation> MachineActivations { get; set; }

        // Foreign keys
        public virtual Product Product { get; set; }

        public License()
        {
            MachineActivations = new List<MachineActivation>();
        }
    }

    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class MachineActivation
    {
        public int ActivationId { get; set; }
        public int LicenceId { get; set; }
        public int ProductId { get; set; }
        public string MachineData { get; set; }
        public string MachineOsVersion { get; set; }
        public DateTime? ActivatedOn { get; set; }
        public DateTime? LastUpdatedOn { get; set; }
        public DateTime? ExpiryDate { get; set; }

        // Reverse navigation
        public virtual ICollection<UserRegistration> UserRegistrations { get; set; }

        // Foreign keys
        public virtual License License { get; set; }

        public MachineActivation()
        {
            UserRegistrations = new List<UserRegistration>();
        }
    }

    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class Product
    {
        public int ProductId { get; set; }
        public string Name { get; set; }
        public int? MajorVersion { get; set; }
        public int? MinorVersion { get; set; }
        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }

        // Reverse navigation
        public virtual ICollection<License> Licenses { get; set; }

        public Product()
        {
            Licenses = new List<License>();
        }
    }

    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    internal class UserRegistration
    {
        public int RegistrationId { get; set; }
        public int ActivationId { get; set; }
        public int LicenseId { get; set; }
        public int ProductId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Title { get; set; }
        public string Email { get; set; }
        public string MachineUserName { get; set; }
        public DateTime? CreatedOn { get; set; }
        public DateTime? IntervalBase { get; set; }
        public int? SyncCount { get; set; }

        // Foreign keys
        public virtual MachineActivation MachineActivation { get; set; }
    }

}
