/*
 * Converts a GDI+ bitmap to a WPF bitmap source by round-tripping it through an in-memory PNG.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace Selnebex.Elvono.Client.StructuralTree.Impl
{
    /// <summary>
    /// Turns the resource bitmaps into WPF bitmap sources.
    /// </summary>
    internal class StructuralTreeBitmapSourceService
    {
        public BitmapSource GetBitmapSource(Bitmap bitmap)
        {
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                // Save leaves the stream at its end, hence the rewind; OnLoad decodes everything
                // now, so the result outlives the disposed stream.
                return BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            }
        }
    }
}
