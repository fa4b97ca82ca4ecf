/*
 * Streams a file from a URL to a local path, optionally through a configured proxy, and raises
 * ProgressChanged as bytes arrive. StartDownload builds the client, waits only for the headers,
 * then copies the body in 8 KB chunks into a newly created file. The HttpClient is created by
 * StartDownload and released only by Dispose.
 */
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace evdania.Hub.UI.Util;

/// <summary>
///     generic document download helper
///     modified version of https://stackoverflow.com/questions/20661652/progress-bar-with-httpclient
/// </summary>
public class HttpClientDownloadWithProgress : IDisposable
{
    /// <summary>
    /// totalFileSize and progressPercentage are null when the response carries no Content-Length.
    /// </summary>
    public delegate void ProgressChangedHandler(long? totalFileSize, long totalBytesDownloaded,
        double? progressPercentage);

    private readonly CancellationToken _cancellationToken;

    private readonly string _destinationFilePath;

    private readonly string _downloadUrl;

    private readonly ProxySettings _proxySettings;

    private HttpClient? _httpClient;

    public HttpClientDownloadWithProgress(string downloadUrl, string destinationFilePath,
        CancellationToken cancellationToken, ProxySettings proxySettings)
    {
        _downloadUrl = downloadUrl;
        _destinationFilePath = destinationFilePath;
        _cancellationToken = cancellationToken;
        _proxySettings = proxySettings;
    }

    public void Dispose()
    {
        _httpClient?.Dispose();
    }

    public event ProgressChangedHandler? ProgressChanged;

    public async Task StartDownload()
    {
        // The client is kept in a field so that Dispose can release it.
        _httpClient = GetProxyHttpClient();

        using HttpResponseMessage response = await _httpClient.GetAsync(_downloadUrl,
            HttpCompletionOption.ResponseHeadersRead, _cancellationToken);
        await DownloadFileFromHttpResponseMessage(response);
    }

    private HttpClient GetProxyHttpClient()
    {
        // The proxy address is built as "Url:Port" and parsed as an absolute Uri, so Url has to
        // include the scheme.
        Http2Handler httpClientHandler = !_proxySettings.UseProxy
            ? new Http2Handler { AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate }
            : new Http2Handler
            {
                Proxy = new WebProxy(new Uri($"{_proxySettings.Url}:{_proxySettings.Port}")),
                AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate
            };

        // Credentials are attached only when both user name and password are non-empty; otherwise
        // the proxy is used without them.
        if (_proxySettings.UseProxy && httpClientHandler.Proxy != null &&
            !string.IsNullOrEmpty(_proxySettings.UserName) &&
            !string.IsNullOrEmpty(_proxySettings.Password))
        {
            httpClientHandler.Proxy.Credentials =
                new NetworkCredential(_proxySettings.UserName, _proxySettings.Password);
        }

        return new HttpClient(httpClientHandler);
    }

    private async Task DownloadFileFromHttpResponseMessage(HttpResponseMessage response)
    {
        // A non-success status throws here, before ProcessContentStream creates the destination
        // file.
        response.EnsureSuccessStatusCode();

        long? totalBytes = response.Content.Headers.ContentLength;

        using Stream contentStream = await response.Content.ReadAsStreamAsync();

        await ProcessContentStream(totalBytes, contentStream);
    }

    /// <summary>
    /// The token is passed to every read and write. Cancelling throws OperationCanceledException
    /// and leaves the partly written file in place.
    /// </summary>
    private async Task ProcessContentStream(long? totalDownloadSize, Stream contentStream)
    {
        long totalBytesRead = 0L;
        long readCount = 0L;
        byte[] buffer = new byte[8192];
        bool isMoreToRead = true;

        using FileStream fileStream = new(_destinationFilePath, FileMode.Create, FileAccess.Write,
            FileShare.None, 8192, true);
        do
        {
            int bytesRead = await contentStream.ReadAsync(buffer, 0, buffer.Length, _cancellationToken);
            // A zero-byte read marks the end of the stream. Before the loop condition ends the
            // loop, one final progress event with the full byte count is raised.
            if (bytesRead == 0)
            {
                isMoreToRead = false;
                TriggerProgressChanged(totalDownloadSize, totalBytesRead);
                continue;
            }

            await fileStream.WriteAsync(buffer, 0, bytesRead, _cancellationToken);

            totalBytesRead += bytesRead;
            readCount += 1;

            // Progress is reported every 100 reads, so at most every 819,200 bytes with the
            // 8192-byte buffer. Reads can return fewer bytes than that.
            if (readCount % 100 == 0)
            {
                TriggerProgressChanged(totalDownloadSize, totalBytesRead);
            }
        } while (isMoreToRead);
    }

    private void TriggerProgressChanged(long? totalDownloadSize, long totalBytesRead)
    {
        // With no subscribers, the method returns without computing a percentage.
        if (ProgressChanged == null)
        {
            return;
        }

        double? progressPercentage = null;
        if (totalDownloadSize.HasValue)
        {
            // Gives a percentage rounded to two decimals: 4,096 of 8,192 bytes gives 50, and 1 of
            // 3 gives 33.33.
            progressPercentage = Math.Round((double)totalBytesRead / totalDownloadSize.Value * 100, 2);
        }

        ProgressChanged(totalDownloadSize, totalBytesRead, progressPercentage);
    }
}
