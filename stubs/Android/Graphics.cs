// Stand-in for the Android platform: bitmaps on SkiaSharp, colours and drawables (Android.Graphics, Android.Graphics.Drawables).
using System;
using System.Globalization;
using System.IO;
using SkiaSharp;

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
		internal readonly string name;

		internal Drawable(string name)
		{
			this.name = name;
		}

		public override string ToString() { return name; }
	}
}

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int argb)
		{
			ToArgb = argb;
		}

		public int ToArgb { get; }

		//#RRGGBB or #AARRGGBB, as Android's Color.parseColor
		public static Color ParseColor(string colorString)
		{
			uint v;
			if (colorString == null || !colorString.StartsWith("#") || (colorString.Length != 7 && colorString.Length != 9)
				|| !uint.TryParse(colorString.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
				throw new ArgumentException("Unknown color");
			return new Color(unchecked((int)(colorString.Length == 7 ? v | 0xff000000 : v)));
		}

		public override string ToString() { return "#" + ToArgb.ToString("x8"); }
	}

	public class Bitmap : Java.Lang.Object
	{
		internal readonly SKBitmap sk;

		internal Bitmap(SKBitmap sk)
		{
			this.sk = sk;
		}

		public sealed class CompressFormat
		{
			internal readonly SKEncodedImageFormat format;

			CompressFormat(SKEncodedImageFormat format)
			{
				this.format = format;
			}

			public static readonly CompressFormat Png = new CompressFormat(SKEncodedImageFormat.Png);
		}

		public int Width { get { return sk.Width; } }
		public int Height { get { return sk.Height; } }

		public bool Compress(CompressFormat format, int quality, Stream stream)
		{
			using (var data = sk.Encode(format.format, quality))
			{
				if (data == null)
					return false;
				data.SaveTo(stream);
			}
			return true;
		}

		public override string ToString() { return string.Format("bitmap {0}x{1}", Width, Height); }
	}

	//undecodable data gives null, as on Android
	public static class BitmapFactory
	{
		public class Options : Java.Lang.Object
		{
			public int InSampleSize { get; set; }
		}

		public static Bitmap DecodeFile(string pathName) { return DecodeFile(pathName, null); }

		public static Bitmap DecodeFile(string pathName, Options opts)
		{
			return pathName != null && File.Exists(pathName) ? Decode(File.ReadAllBytes(pathName), opts) : null;
		}

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length) { return DecodeByteArray(data, offset, length, null); }

		public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
		{
			var bytes = new byte[length];
			Array.Copy(data, offset, bytes, 0, length);
			return Decode(bytes, opts);
		}

		public static Bitmap DecodeStream(Stream stream)
		{
			if (stream == null)
				return null;
			var ms = new MemoryStream();
			stream.CopyTo(ms);
			return Decode(ms.ToArray(), null);
		}

		static Bitmap Decode(byte[] data, Options opts)
		{
			SKBitmap sk;
			try
			{
				sk = data.Length == 0 ? null : SKBitmap.Decode(data);
			}
			catch
			{
				sk = null;
			}
			if (sk == null)
				return null;
			int sample = 1;
			while (opts != null && sample * 2 <= opts.InSampleSize)
				sample *= 2;
			if (sample > 1)
			{
				var small = sk.Resize(new SKImageInfo(Math.Max(1, sk.Width / sample), Math.Max(1, sk.Height / sample)), new SKSamplingOptions(SKFilterMode.Linear));
				sk.Dispose();
				sk = small;
			}
			return new Bitmap(sk);
		}
	}
}
