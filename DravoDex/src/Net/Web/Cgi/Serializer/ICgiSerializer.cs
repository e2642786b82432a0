/*
 * Converts request objects into a stream body and response streams into typed objects, in blocking
 * and Task-based forms. ContentType gives the body's content type, and KeyValuePairs flattens a
 * request into string pairs.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace DravoDex.Net.Web.Cgi.Serializer
{
    public interface ICgiSerializer
    {
        string ContentType { get; }

        void RequestToStream(Stream requestStream, object requestParam);

        T StreamToResponse<T>(Stream responseStream);

        Task RequestToStreamAsync(Stream requestStream, object requestParam);

        Task<T> StreamToResponseAsync<T>(Stream responseStream);

        IEnumerable<KeyValuePair<string, string>> KeyValuePairs(object requestParam);
    }
}
