using System;
using System.Drawing;
using System.IO;

namespace Alnonex.Framework.Entity
{
    /// <summary>Pictures of the client's version (its look), kept in the folder Images beside the program.</summary>
    public static class VersionUtility
    {
        /// <summary>
        /// The picture file <paramref name="name"/> as an <see cref="Image"/> or <see cref="Icon"/>,
        /// or null when the file is not there.
        /// </summary>
        public static T GetPicture<T>(string name) where T : class
        {
            string file = Path.Combine(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images"), name);
            if (!File.Exists(file))
                return null;
            // Read through memory, so the file is not kept locked.
            MemoryStream stream = new MemoryStream(File.ReadAllBytes(file));
            if (typeof(T) == typeof(Icon))
                return new Icon(stream) as T;
            return Image.FromStream(stream) as T;
        }
    }
}
