/*
 * Runs a local HttpListener that answers each request with the bytes stored under its URL path in
 * files, and with 404 for any other path. Each test fills files before calling UpdateService. The
 * listener loop runs on a background task until Dispose closes the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using WelmeTra.ValbeRix.Services;
using Xunit;

namespace WelmeTra.ValbeRix.Tests
{
    /// <summary>
    /// Plays the update server on the address that UpdaterUrl in App.config names.
    /// </summary>
    public class UpdateServiceTests : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keyed by absolute URL path such as /update.json and read by the background loop on every
        /// request.
        /// </summary>
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

        public UpdateServiceTests()
        {
            listener.Prefixes.Add("http://127.0.0.1:48123/");
            listener.Start();
            Task.Run(() =>
            {
                // The loop has no exit; once Dispose closes the listener, GetContext throws and
                // the task ends.
                while (true)
                {
                    var context = listener.GetContext();
                    if (files.TryGetValue(context.Request.Url.AbsolutePath, out var body))
                    {
                        context.Response.OutputStream.Write(body);
                    }
                    else
                    {
                        context.Response.StatusCode = 404;
                    }
                    // Closing the response finishes it, so the client receives the body or the
                    // 404.
                    context.Response.Close();
                }
            });
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void ServeVersion(string version)
        {
            // Doubled braces are literal braces, so for 999.0 the body is
            // {"Version":"999.0","FileName":"valberix-test-setup.bin"}.
            files["/update.json"] = Encoding.UTF8.GetBytes($"{{\"Version\":\"{version}\",\"FileName\":\"valberix-test-setup.bin\"}}");
        }

        [Fact]
        public async Task NewerVersionIsAnUpdateAndOlderIsNot()
        {
            // The test expects 999.0 to count as newer than the running version and 0.0.1 as
            // older.
            ServeVersion("999.0");
            Assert.True(await new UpdateService().CheckForUpdateAsync());

            ServeVersion("0.0.1");
            Assert.False(await new UpdateService().CheckForUpdateAsync());
        }

        [Fact]
        public async Task NonSuccessStatusThrows()
        {
            // No files are served here, so the request for update.json gets a 404 and the check
            // throws.
            await Assert.ThrowsAsync<HttpRequestException>(() => new UpdateService().CheckForUpdateAsync());
        }

        [Fact]
        public async Task UpdateDownloadsTheFoundFileIntoTheTempFolder()
        {
            // Removes any earlier download, so the comparison below only passes on a fresh write.
            File.Delete(Path.Combine(Path.GetTempPath(), "valberix-test-setup.bin"));
            ServeVersion("999.0");
            files["/valberix-test-setup.bin"] = new byte[] { 0, 1, 2, 255 };
            var service = new UpdateService();
            Assert.True(await service.CheckForUpdateAsync());

            service.Update();

            Assert.Equal(files["/valberix-test-setup.bin"], File.ReadAllBytes(Path.Combine(Path.GetTempPath(), "valberix-test-setup.bin")));
        }
    }
}
