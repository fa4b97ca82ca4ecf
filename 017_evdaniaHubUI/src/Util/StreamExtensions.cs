/*
 * Copies one stream into another in chunks of a caller-chosen size and reports the running byte
 * total after each write. Null, unreadable or unwritable streams and a negative buffer size are
 * rejected before anything is read.
 */
using System.IO;
using evdania.Hub.UI.Properties;

namespace evdania.Hub.UI.Util;

public static class StreamExtensions
{
    public static async Task CopyToAsync(this Stream source, Stream destination, int bufferSize,
        IProgress<long>? progress = null, CancellationToken cancellationToken = default)
    {
        if (source == null)
        {
            throw new ArgumentNullException(nameof(source));
        }

        if (!source.CanRead)
        {
            throw new ArgumentException(Resources.StreamExtensions_CopyToAsync_Has_to_be_readable, nameof(source));
        }

        if (destination == null)
        {
            throw new ArgumentNullException(nameof(destination));
        }

        if (!destination.CanWrite)
        {
            throw new ArgumentException(Resources.StreamExtensions_CopyToAsync_Has_to_be_writable,
                nameof(destination));
        }

        if (bufferSize < 0)
        {
            throw new ArgumentOutOfRangeException(nameof(bufferSize));
        }

        // Use this buffer size for the async copy.
        byte[] buffer = new byte[bufferSize];

        long totalBytesRead = 0;
        int bytesRead;

        // ConfigureAwait(false) lets continuations run off the caller's context. A Progress<T>
        // created on the UI thread still posts its callbacks there.
        while ((bytesRead = await source.ReadAsync(buffer, 0, buffer.Length, cancellationToken).ConfigureAwait(false))
               != 0)
        {
            await destination.WriteAsync(buffer, 0, bytesRead, cancellationToken).ConfigureAwait(false);
            totalBytesRead += bytesRead;
            // The cumulative count is reported, not the chunk size: with full 81,920-byte reads, a
            // 204,800-byte copy reports 81,920, 163,840 and 204,800.
            progress?.Report(totalBytesRead);
        }
    }
}
