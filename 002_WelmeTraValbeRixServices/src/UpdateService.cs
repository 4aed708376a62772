using System;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Threading.Tasks;

namespace WelmeTra.ValbeRix.Services
{
    public class UpdateService : IUpdateService
    {
        /// <summary>
        /// Fetches the JSON at the UpdaterUrl app setting; a non-success status throws, and the
        /// method never returns true.
        /// </summary>
        public async Task<bool> CheckForUpdateAsync()
        {
            using (var httpClient = new HttpClient())
            {
                using (var requestMessage = new HttpRequestMessage())
                {
                    requestMessage.Method = HttpMethod.Get;
                    requestMessage.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    // A missing UpdaterUrl setting makes the Uri constructor throw before any
                    // request is sent.
                    requestMessage.RequestUri = new Uri(ConfigurationManager.AppSettings["UpdaterUrl"], UriKind.RelativeOrAbsolute);
                    // ResponseHeadersRead lets the body be streamed into the deserializer instead
                    // of buffered first.
                    using (var responseMessage = await httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                    {
                        responseMessage.EnsureSuccessStatusCode();

                        using (var responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            var update = await JsonSerializer.DeserializeAsync<UpdateSettings>(responseStream).ConfigureAwait(false);
                        }
                        return false;

                    }
                }
            }
        }

        public void Update()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Shape of the update JSON; property names must match for DeserializeAsync to fill them.
        /// </summary>
        private class UpdateSettings
        {
            public Version Version { get; set; }
            public string FileName { get; set; }
        }
    }
}
