/*
 * Holds the API address and version handed to every accessor lookup.
 */
namespace Talnelia.Licensing.Helpers
{
    internal class ConnectionData
    {
        public ConnectionData() { }
        public string ApiAddress { get; internal set; }
        public string ApiVersion { get; internal set; }
    }
}
