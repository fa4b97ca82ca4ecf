using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace evdania.Hub.UI.Util;

/// <summary>
///     Helper for Base64 Images
/// </summary>
internal static class Base64ImageHelper
{
    /// <summary>
    ///     Converts a base64 string to an ImageSource
    /// </summary>
    /// <param name="productIconBase64">Base64 image</param>
    /// <returns>Converted base64 encoded image as converted ImageSource</returns>
    internal static ImageSource ConvertToImageSource(string productIconBase64)
    {
        return ConvertToBitmapImage(productIconBase64);
    }

    /// <summary>
    ///     Converts a base64 string to a BitmapImage
    /// </summary>
    /// <param name="productIconBase64">Base64 image</param>
    /// <returns>Converted base64 encoded image as BitmapImage</returns>
    internal static BitmapImage ConvertToBitmapImage(string productIconBase64)
    {
        // A null input throws ArgumentNullException. Text that is not valid base64 throws
        // FormatException.
        byte[] imageBytes = Convert.FromBase64String(productIconBase64);

        BitmapImage image = new();
        image.BeginInit();
        // No CacheOption is set, so decoding may read this stream after EndInit. For that reason
        // the stream is not disposed here.
        image.StreamSource = new MemoryStream(imageBytes);
        image.EndInit();

        return image;
    }
}
