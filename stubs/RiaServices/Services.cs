// Replacement for the .NET RIA Services client's web access (System.Windows.Ria.Services): a domain
// service's queries over HTTP, read as the QueryResult that the service contract's End method returns.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;

namespace System.Windows.Ria.Services
{
    public abstract class DomainClient
    {
        internal abstract Task<IEnumerable<TEntity>> Query<TEntity>(string queryName) where TEntity : Entity;
    }

    public sealed class WebDomainClient<TContract> : DomainClient where TContract : class
    {
        private static readonly HttpClient Http = new HttpClient();
        private readonly Uri _serviceUri;

        /// <summary>
        /// Initializes a new instance of the WebDomainClient class.
        /// </summary>
        /// <param name="serviceUri">The domain service's address; a relative one is taken from the address the application was loaded from.</param>
        public WebDomainClient(Uri serviceUri)
        {
            this._serviceUri = serviceUri;
        }

        internal override async Task<IEnumerable<TEntity>> Query<TEntity>(string queryName)
        {
            Uri service = this._serviceUri.IsAbsoluteUri ? this._serviceUri : new Uri(Application.Current.Host.Source, this._serviceUri);
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(TContract).GetMethod("End" + queryName).ReturnType);
            // Fetches JSON by a plain GET of service/queryName; RIA Services calls the service
            // through WCF with binary messages.
            using (Stream stream = await Http.GetStreamAsync(service + "/" + queryName))
            {
                return ((QueryResult<TEntity>)serializer.ReadObject(stream)).RootResults;
            }
        }
    }

    [DataContract]
    public sealed class QueryResult<T>
    {
        [DataMember]
        public IEnumerable<T> RootResults { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
    }

    public sealed class DomainServiceFault
    {
    }

    public abstract class WebContextBase
    {
        protected WebContextBase()
        {
            Current = this;
        }

        /// <summary>
        /// Gets the context created last.
        /// </summary>
        public static WebContextBase Current { get; private set; }
    }
}
