/*
 * Adds a DownloadAsync extension to HttpClient that copies a response body into a caller-supplied
 * stream. When a progress sink and a Content-Length are both present, it reports progress as a
 * fraction from 0 to 1.
 */
using System.Net.Http.Headers;
using System.Text;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util;

public static class HttpClientExtensions
{
    public static async Task DownloadAsync(this HttpClient client, string requestUri, Stream destination,
        IProgress<float>? progress = null, CancellationToken cancellationToken = default)
    {
        // Get the http headers first to examine the content length
        client.DefaultRequestHeaders.Clear();
        // These default headers live on the client, so they also apply to every later request made
        // with it.
        client.DefaultRequestHeaders.Add("Accept",
            "text/html,application/xhtml+xml,application/xml;q=0.9,image/webp,image/apng,*/*;q=0.8,application/signed-exchange;v=b3;q=0.9");
        client.DefaultRequestHeaders.Add("Accept-Encoding", "gzip, deflate, br");
        client.DefaultRequestHeaders.TransferEncodingChunked = false;

        using HttpResponseMessage response =
            await client.GetAsync(requestUri, HttpCompletionOption.ResponseHeadersRead, cancellationToken);
        // ContentLength is null when the server omits the header, for example on chunked
        // responses; progress reporting is then skipped.
        long? contentLength = response.Content.Headers.ContentLength;
        using Stream download = await response.Content.ReadAsStreamAsync();

        // No progress reporting, just copy and leave
        if (progress is null || !contentLength.HasValue)
        {
            await download.CopyToAsync(destination);
            return;
        }

        // Progress reporting
        Progress<long> relativeProgress = new(totalBytes =>
            progress.Report(totalBytes / (float)contentLength.Value));

        // Use extension method to report progress while downloading
        await StreamExtensions.CopyToAsync(download, destination, 1024 * 80, relativeProgress, cancellationToken);
        // The copy above uses 81,920-byte chunks and reports running bytes divided by
        // Content-Length, for example 40,960 of 163,840 gives 0.25. The final Report(1) marks
        // completion.
        progress.Report(1);
    }
}
