/*
 * Makes a random check code from an alphabet without look-alike characters and draws it into a
 * bitmap with noise lines and dots. createVerifyCode and createImage are independent: the caller
 * keeps the code for comparison and shows the image. Both draw from one shared Random under a
 * lock.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace Alnonex.Framework.EvviTor
{
    /// <summary>
    /// A simple picture check code: a random code of letters and digits, and its picture with noise
    /// lines and dots that the user copies into the login form.
    /// </summary>
    public class VerifyCodeImgSimple
    {
        // Letters and digits that cannot be taken for one another (no 0/O, 1/I/l).
        private const string CodeChars = "23456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        /// <summary>
        /// One static Random serves all instances; Random is not thread-safe, so every use is
        /// inside lock (random).
        /// </summary>
        private static readonly Random random = new Random();

        public string createVerifyCode(int length)
        {
            StringBuilder sb = new StringBuilder(length);
            lock (random)
            {
                for (int i = 0; i < length; i++)
                {
                    sb.Append(CodeChars[random.Next(CodeChars.Length)]);
                }
            }
            return sb.ToString();
        }

        public Image createImage(string code, int fontSize, string fontName, Color foreColor, Color backColor)
        {
            // Four characters at fontSize 20 give width ceil(96) + 10 = 106 and height 40;
            // characters stand 1.2 font sizes apart, starting 5 pixels in.
            int width = (int)Math.Ceiling(code.Length * fontSize * 1.2) + 10;
            int height = fontSize * 2;
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            using (Font font = new Font(fontName, fontSize, FontStyle.Bold, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(foreColor))
            using (Pen noise = new Pen(Color.FromArgb(120, foreColor)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(backColor);
                lock (random)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        g.DrawLine(noise, random.Next(width), random.Next(height), random.Next(width), random.Next(height));
                    }
                    for (int i = 0; i < code.Length; i++)
                    {
                        float x = 5 + i * fontSize * 1.2f;
                        // The upper bound of at least 1 means a font taller than the image gives y
                        // = 0 instead of an invalid range.
                        float y = random.Next(0, Math.Max(1, height - font.Height));
                        g.DrawString(code[i].ToString(), font, brush, x, y);
                    }
                    // One random-coloured dot per 30 pixels of area: 106 × 40 = 4240 gives 141
                    // dots.
                    for (int i = 0; i < width * height / 30; i++)
                    {
                        image.SetPixel(random.Next(width), random.Next(height), Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
                    }
                }
                // The silver frame is drawn last, over the noise; the returned bitmap belongs to
                // the caller to dispose.
                g.DrawRectangle(Pens.Silver, 0, 0, width - 1, height - 1);
            }
            return image;
        }
    }
}
