/*
 * Sends a REST request and returns the response only when the status is a success. Otherwise it
 * throws a ReflectException built from the ReflectError in the body together with the status code.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Unity.Reflect.Source.Utils.Errors;

namespace Unity.Reflect.Utils
{
    static class ReflectHttpUtils
    {
        public static async Task<HttpResponseMessage> GetResponse(this IRestHttpClient client, HttpRequestMessage request, CancellationToken cancellationToken = default)
        {
            try
            {
                var response = await client.RequestAsync(request, cancellationToken).ConfigureAwait(false);
                if (response.IsSuccessStatusCode)
                {
                    return response;
                }

                ReflectError error;
                // If reading or deserializing the body fails, the error is rebuilt from the status
                // alone. A null result also ends up here, because it fails on the status
                // assignment. The code then stays Unknown, so the status picks the exception type.
                try
                {
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    error = client.Deserialize<ReflectError>(content);
                    error.HttpStatusCode = response.StatusCode;
                }
                catch (Exception)
                {
                    error = new ReflectError { HttpStatusCode = response.StatusCode };
                    throw ReflectExceptionFactory.Build(error);
                }

                throw ReflectExceptionFactory.Build(error);
            }
            catch (HttpRequestException e)
            {
                throw new ConnectionException("Connection to cloud services failed", e);
            }
        }
    }
}
