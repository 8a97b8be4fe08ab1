/*
 * Accessor contract for looking up a product name by id and testing whether the license server can
 * be reached.
 */
namespace Talnelia.Licensing.ApiAccessors
{
    internal interface IConnectAccessor : IApiAccessor
    {
        string GetProductName(string productId);

        bool TestServerConnection();
    }
}
