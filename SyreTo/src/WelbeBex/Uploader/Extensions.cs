/*
 * Image and reflection helpers for the uploader. AsJpegStream encodes an image as JPEG. When given
 * a byte limit above 1024, it re-encodes copies made by Downscaled, each scaled from the original,
 * until the result fits or the scale floor is reached. Get reads a weak reference without
 * throwing, and AsType resolves a type name across loaded assemblies.
 */
using System;
using System.IO;
namespace WelbeBex.Uploader
{
    using Android.Graphics;
    using WelbeBex.Xplat.UI;
    using Size = WelbeBex.Xplat.UI.Size;

    public static class Extensions
    {
        public static Stream AsJpegStream(this Image image, int quality = 65, long maxSizeInBytes = -1)
        {
            Stream stream = null;
            // long.MaxValue marks the first pass, which encodes the original image unscaled.
            var size = long.MaxValue;
            var scale = 1f;

            do
            {
                var finalSize = new Size((int)Math.Ceiling(image.PixelWidth * scale), (int)Math.Ceiling(image.PixelHeight * scale));
                var scaledImage = size == long.MaxValue ? image : Downscaled(image, finalSize);
                
                stream = new MemoryStream();
                ((Bitmap)scaledImage).Compress(Bitmap.CompressFormat.Jpeg, quality, stream);

                // Downscaled can return the same instance, so only a new bitmap is disposed, and
                // the caller keeps the original.
                if (!ReferenceEquals(scaledImage, image))
                {
                    scaledImage.Dispose();
                }

                size = stream.Length;

                // Example: with a limit of 100000 and a first encode of 1200000 bytes, the ratio
                // is 12, so the next pass uses half the width and height; with the default limit
                // of -1 the loop stops after one pass.
                var relativeSize = (float)size / (float)maxSizeInBytes;

                if (relativeSize > 35)
                {
                    scale *= 0.25f;
                }
                else if (relativeSize > 10)
                {
                    scale *= 0.5f;
                }
                else if (relativeSize > 3.5)
                {
                    scale *= 0.7f;
                }
                else if (relativeSize < 1.15)
                {
                    scale *= 0.95f;
                }
                else if (relativeSize < 2)
                {
                    scale *= 0.9f;
                }
                else
                {
                    scale *= 0.85f;
                }

                // Reaching the 0.01 floor also ends the loop, so the returned stream may still
                // exceed the limit.
                scale = Math.Max(scale, 0.01f);

            } while (size > maxSizeInBytes && (maxSizeInBytes > 1024 && scale > 0.01f));

            // Compress leaves the position at the end; the JPEG is read from its start.
            stream.Position = 0;
            return stream;
        }

        public static T Get<T>(this WeakReference<T> weak) where T : class
        {
            try
            {
                T target = default(T);
                // A null reference or a collected target yields null, and any exception is turned
                // into null.
                weak?.TryGetTarget(out target);
                return target;
            }
            catch
            {
                return default(T);
            }
        }

        public static Type AsType(this string typeName)
        {
            var type = Type.GetType(typeName);
            if (type != null)
            {
                return type;
            }

            // Each loaded assembly is tried in turn; the first match wins, and null means none has
            // the type.
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(typeName);
                if (type != null)
                {
                    return type;
                }
            }

            return null;
        }

        public static Image Downscaled(this Image originalImage, Size maxSize)
        {
            var bitmap = (Bitmap)originalImage;

            // If the bitmap already fits, the same bitmap is returned rather than a copy.
            if (maxSize.Width >= bitmap.Width && maxSize.Height >= bitmap.Height)
            {
                return (Image)bitmap;
            }

            float width = bitmap.Width;
            float height = bitmap.Height;
            // Scales by the longer side and keeps the aspect ratio: fitting 4000x3000 into
            // 1000x1000 gives 0.25, so the result is 1000x750.
            var scale = width > height ? maxSize.Width / width : maxSize.Height / height;

            var matrix = new Android.Graphics.Matrix();
            matrix.PostScale(scale, scale);

            return (Image)Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, false);
        }

        public static Image DownscaledOnMain(this Image originalImage, Size maxSize) =>
            Downscaled(originalImage, maxSize);
    }
}
