using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SOLRIFEN.MainLogin
{
	/// <summary>The login window's check code: a random code of the given length drawn as a picture.</summary>
	public class ValidCode
	{
		public enum CodeType { Numbers }

		static readonly Random random = new Random();
		readonly int length;

		public ValidCode(int length, CodeType type)
		{
			this.length = length;
		}

		/// <summary>Makes a new code and returns its picture as a PNG stream.</summary>
		public Stream CreateCheckCodeImage()
		{
			char[] code = new char[length];
			for (int i = 0; i < length; i++)
				code[i] = (char)('0' + random.Next(10));
			string checkCode = new string(code);
			using (Bitmap image = new Bitmap(length * 14 + 8, 24))
			using (Graphics g = Graphics.FromImage(image))
			using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
			{
				g.Clear(Color.White);
				for (int i = 0; i < 6; i++)
					g.DrawLine(Pens.Silver, random.Next(image.Width), random.Next(image.Height), random.Next(image.Width), random.Next(image.Height));
				g.DrawString(checkCode, font, Brushes.DarkBlue, 3, 2);
				MemoryStream stream = new MemoryStream();
				image.Save(stream, ImageFormat.Png);
				stream.Position = 0;
				return stream;
			}
		}
	}
}
