using System.IO;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;

namespace sfvip_player.Extensions
{
    public static class BitmapExtensions
    {
        /// <summary>
        /// Decodes an image file off the UI thread. The image is frozen so the UI thread may use
        /// it; null when the file can't be read or decoded.
        /// </summary>
        public static Task<BitmapImage> LoadImage(this string path)
        {
            return Task.Run(() =>
            {
                byte[] data = path.ReadAllBytes();
                if (data == null)
                {
                    return null;
                }

                try
                {
                    var image = new BitmapImage();
                    image.BeginInit();
                    image.CacheOption = BitmapCacheOption.OnLoad;
                    image.StreamSource = new MemoryStream(data);
                    image.EndInit();
                    image.Freeze();
                    return image;
                }
                catch
                {
                    return null;
                }
            });
        }
    }
}
