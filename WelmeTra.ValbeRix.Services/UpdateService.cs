/*
 * Checks a configured endpoint for a newer release, then downloads and launches its installer
 * file. CheckForUpdateAsync must complete first. It stores the deserialized settings in the update
 * field, and Update reads the file name from that field. Both methods build their URLs from the
 * UpdaterUrl app setting.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace WelmeTra.ValbeRix.Services
{
    public class UpdateService : IUpdateService
    {
        /// <summary>
        /// Set by each check and replaced by the next one. It holds the advertised version and the
        /// installer file name.
        /// </summary>
        private UpdateSettings update;

        /// <summary>
        /// Fetches the JSON at the UpdaterUrl app setting and keeps it for Update; a non-success
        /// status throws. True when its version is newer than the entry assembly's.
        /// </summary>
        public async Task<bool> CheckForUpdateAsync()
        {
            using (var httpClient = new HttpClient())
            {
                using (var requestMessage = new HttpRequestMessage())
                {
                    requestMessage.Method = HttpMethod.Get;
                    requestMessage.Headers.Accept.Add(MediaTypeWithQualityHeaderValue.Parse("application/json"));
                    requestMessage.RequestUri = new Uri(ConfigurationManager.AppSettings["UpdaterUrl"], UriKind.RelativeOrAbsolute);
                    // ResponseHeadersRead returns once the headers arrive, so the body is streamed
                    // into the deserializer instead of being buffered first.
                    using (var responseMessage = await httpClient.SendAsync(requestMessage, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false))
                    {
                        responseMessage.EnsureSuccessStatusCode();

                        using (var responseStream = await responseMessage.Content.ReadAsStreamAsync().ConfigureAwait(false))
                        {
                            update = await JsonSerializer.DeserializeAsync<UpdateSettings>(responseStream).ConfigureAwait(false);
                        }
                        // Version compares numerically, one component at a time. For example,
                        // 1.10.0 is newer than 1.9.5 because 10 > 9, although the text "1.10"
                        // sorts before "1.9".
                        return update.Version > Assembly.GetEntryAssembly().GetName().Version;

                    }
                }
            }
        }

        /// <summary>
        /// Downloads the FileName that the last check found, resolved against UpdaterUrl, into the
        /// temp folder and opens it with the system shell.
        /// </summary>
        public void Update()
        {
            var path = Path.Combine(Path.GetTempPath(), update.FileName);

            using (var httpClient = new HttpClient())
            {
                // A relative FileName replaces the last segment of the base URL. A base ending in
                // /updates/latest.json with setup.exe gives a URL ending in /updates/setup.exe.
                using (var responseMessage = httpClient.Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(ConfigurationManager.AppSettings["UpdaterUrl"]), update.FileName))))
                {
                    responseMessage.EnsureSuccessStatusCode();

                    // File.Create overwrites any earlier download with the same name in the temp
                    // folder.
                    using (var fileStream = File.Create(path))
                    {
                        responseMessage.Content.ReadAsStream().CopyTo(fileStream);
                    }
                }
            }

            // UseShellExecute lets the operating system open the file with its associated program,
            // so the download need not be an executable.
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// Deserialization target for the update JSON. System.Text.Json matches property names
        /// case-sensitively by default, so the keys must be Version and FileName.
        /// </summary>
        private class UpdateSettings
        {
            public Version Version { get; set; }
            public string FileName { get; set; }
        }
    }
}
