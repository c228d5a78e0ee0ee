// Stand-in for the Zen.Barcode package (not served by NuGet here): only what WinPrinting calls.
// The Code 128 encoding is handed on to ZXing.Net.
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace Zen.Barcode
{
    public enum BarcodeSymbology
    {
        Code128
    }

    public static class BarcodeDrawFactory
    {
        public static BarcodeDraw GetSymbology(BarcodeSymbology symbology)
        {
            // Ignores the symbology, unlike Zen.Barcode; always Code 128.
            return new BarcodeDraw();
        }
    }

    public class BarcodeDraw
    {
        public Image Draw(string text, int maxBarHeight)
        {
            BarcodeWriter writer = new BarcodeWriter
            {
                Format = BarcodeFormat.CODE_128,
                Options = new EncodingOptions { Height = maxBarHeight, Margin = 0, PureBarcode = true }
            };
            return writer.Write(text);
        }
    }
}
