namespace Talnelia.App.Controls
{
    /// <summary>
    /// The registration control of this version's screens: the licensing's own, under this
    /// namespace.
    /// </summary>
    public class TalneliaLicensingRegistrationCtrl : Talnelia.Licensing.Controls.TalneliaLicensingRegistrationCtrl
    {
    }
}
