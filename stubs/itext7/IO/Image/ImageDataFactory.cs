// Stand-in for itext7's iText.IO.Image.ImageDataFactory (not served here): decodes PNG bytes through iTextSharp.
namespace iText.IO.Image;

public static class ImageDataFactory
{
    private static readonly byte[] PngSignature = [0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A];

    /// <summary>Throws when the bytes are missing, are not a PNG, or do not decode.</summary>
    public static ImageData CreatePng(byte[] bytes)
    {
        ArgumentNullException.ThrowIfNull(bytes);

        if (bytes.Length < PngSignature.Length || !bytes.AsSpan(0, PngSignature.Length).SequenceEqual(PngSignature))
        {
            throw new ArgumentException("The bytes are not a PNG image.", nameof(bytes));
        }

        return new ImageData(iTextSharp.text.Image.GetInstance(bytes));
    }
}
