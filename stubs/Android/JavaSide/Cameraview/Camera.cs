// Part of the Java side of com.telvavo.cameraview (stand-in for the device camera behind it): what
// the camera sees is the device's camera image (StandIn.Device.CameraImage), else a black frame.
// Pictures are JPEGs rendered from it; preview frames are NV21.
using System;
using SkiaSharp;

namespace JavaSide.Cameraview
{
	internal static class Camera
	{
		static readonly object gate = new object();
		static byte[] sceneSource;
		static SKBitmap scene;

		/// <summary>The decoded camera image (null: nothing in front of the camera, black).</summary>
		static SKBitmap Scene()
		{
			var image = StandIn.Device.CameraImage;
			lock (gate)
			{
				if (!ReferenceEquals(image, sceneSource))
				{
					scene?.Dispose();
					scene = image == null ? null : SKBitmap.Decode(image);
					sceneSource = image;
				}
				return scene;
			}
		}

		/// <summary>Renders what the camera sees at the given size: the centre of the scene with the
		/// output's aspect ratio, magnified by the zoom factor, brightened or darkened by exposure
		/// correction (in EV).</summary>
		internal static SKBitmap Render(int width, int height, float zoomFactor, float exposure)
		{
			var bitmap = new SKBitmap(width, height, SKColorType.Rgba8888, SKAlphaType.Premul);
			using (var canvas = new SKCanvas(bitmap))
			{
				canvas.Clear(SKColors.Black);
				lock (gate)
				{
					var src = Scene();
					if (src != null)
					{
						float target = (float)width / height;
						float sw = src.Width, sh = src.Height;
						if (sw / sh > target)
							sw = sh * target;
						else
							sh = sw / target;
						sw /= zoomFactor;
						sh /= zoomFactor;
						var from = SKRect.Create((src.Width - sw) / 2, (src.Height - sh) / 2, sw, sh);
						using (var paint = new SKPaint())
						{
							if (exposure != 0)
							{
								float k = (float)Math.Pow(2, exposure);
								paint.ColorFilter = SKColorFilter.CreateColorMatrix(new[] {
									k, 0, 0, 0, 0,
									0, k, 0, 0, 0,
									0, 0, k, 0, 0,
									0, 0, 0, 1, 0,
								});
							}
							canvas.DrawBitmap(src, from, SKRect.Create(0, 0, width, height), paint);
						}
					}
				}
			}
			return bitmap;
		}

		internal static byte[] Jpeg(SKBitmap bitmap, int quality)
		{
			using (var image = SKImage.FromBitmap(bitmap))
			using (var data = image.Encode(SKEncodedImageFormat.Jpeg, quality))
				return data.ToArray();
		}

		/// <summary>NV21: the Y plane, then interleaved V/U samples of each 2x2 block.</summary>
		internal static byte[] Nv21(SKBitmap bitmap)
		{
			int w = bitmap.Width & ~1, h = bitmap.Height & ~1;
			var data = new byte[w * h * 3 / 2];
			var px = bitmap.Pixels;
			int stride = bitmap.Width;
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					var c = px[y * stride + x];
					data[y * w + x] = (byte)Math.Clamp((66 * c.Red + 129 * c.Green + 25 * c.Blue + 128 >> 8) + 16, 0, 255);
					if ((y & 1) == 0 && (x & 1) == 0)
					{
						int i = w * h + (y / 2) * w + x;
						data[i] = (byte)Math.Clamp((112 * c.Red - 94 * c.Green - 18 * c.Blue + 128 >> 8) + 128, 0, 255);
						data[i + 1] = (byte)Math.Clamp((-38 * c.Red - 74 * c.Green + 112 * c.Blue + 128 >> 8) + 128, 0, 255);
					}
				}
			}
			return data;
		}
	}
}
