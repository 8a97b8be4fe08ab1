/*
 * Reports use of a product feature to the licensing server without waiting on the outcome. The
 * path usage/product/feature is encoded with StringHelper.Base64, wrapped in a UsageDto and POSTed
 * to usage. Every exception is swallowed and the response status is not checked, so callers never
 * learn whether the report arrived.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

using Talnelia.Licensing.DI;
using Talnelia.Licensing.DTO;

using Unity;
using Talnelia.Util;

namespace Talnelia.Licensing.ApiAccessors {
    internal class UsageAccessor : Base, IUsageAccessor {
        //*******************************************************************************************
        #region Constructors

        [InjectionConstructor]
        public UsageAccessor( IApiAccessorFactory apiAccessorFactory ) : base( apiAccessorFactory ) {
        }

        #endregion

        //*******************************************************************************************
        #region Public Methods

        public async Task UsageAsync( string productId, string featureId ) {
            try {
                // Slashes in featureId are replaced with a fixed token so the feature stays one
                // path segment. productId is inserted as is.
                var url = $"usage/{productId}/{featureId.Replace("/", "(bLaH_fsl@sh$)")}";

                var data = StringHelper.Base64( url, true, false, false );
                var content = Serializer.Serialize( new UsageDto() { UsageData = data } );

                await GetClient().PostAsync( "usage", new StringContent( content, Encoding.Unicode, "application/json" ) );
            } catch ( Exception ) {
                // ignored
            }
        }

        #endregion
    }
}
