/*
 * Posts license activation and deactivation JSON to endpoints under a configured base URL and
 * returns the response body. Both methods share one HttpClient and follow one path: build the URL,
 * post, then return the body on 200, throw with the server's Message on 400, or throw a generic
 * error otherwise.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using System.Net;
using Utf8Json;
using GALNOTO.Auth.Properties;
using Microsoft.CSharp.RuntimeBinder;

namespace GALNOTO.Auth.Models
{
    public static class LicenseServer
    {
        /// <summary>
        /// One instance serves every call from both methods instead of one per request.
        /// </summary>
        private static HttpClient httpClient = new HttpClient();

        public static async Task<string> Activate( string json )
        {
            var result = String.Empty;

            var url = Settings.Default.LicenseUrlBase + "activate";

            var content = new StringContent( json, Encoding.UTF8, "application/json" );

            var response = await httpClient.PostAsync( url, content );

            switch( response.StatusCode )
            {
                case HttpStatusCode.OK:
                    result = await response.Content.ReadAsStringAsync();
                    break;

                case HttpStatusCode.BadRequest:
                    result = await response.Content.ReadAsStringAsync();
                    // Expects a JSON object whose Message holds a string; any other body shape
                    // fails here rather than producing the exception below.
                    dynamic obj = JsonSerializer.Deserialize<object>( result );
                    throw new HttpRequestException( (string)obj["Message"] );

                default:
                    // Any other status, including other 2xx codes, ends here.
                    throw new HttpRequestException( "Bad server response" );
            }

            return result;
        }

        public static async Task<string> Deactivate( string json )
        {
            var result = String.Empty;

            var url = Settings.Default.LicenseUrlBase + "deactivate";

            var content = new StringContent( json, Encoding.UTF8, "application/json" );

            var response = await httpClient.PostAsync( url, content );

            switch( response.StatusCode )
            {
                case HttpStatusCode.OK:
                    result = await response.Content.ReadAsStringAsync();
                    break;

                case HttpStatusCode.BadRequest:
                    var responseString = await response.Content.ReadAsStringAsync();
                    dynamic obj = JsonSerializer.Deserialize<object>( responseString );
                    // Same contract as activation: the 400 body must carry a string Message.
                    throw new HttpRequestException( (string)obj["Message"] );

                default:
                    throw new HttpRequestException( "Bad server response" );
            }

            return result;
        }
    }
}
