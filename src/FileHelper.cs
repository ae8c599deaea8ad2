using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;

[assembly: Dependency(typeof(TorneVex.FileHelper))]

namespace TorneVex
{
    /// <summary>
    /// Names are relative to the app's local folder; on this head that is the app's own folder,
    /// where the build puts Hej1_Media.
    /// </summary>
    public class FileHelper : IFileHelper
    {
        public string GetLocalFilePath(string filename)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, filename);
        }

        public string LoadText(string filename)
        {
            return File.ReadAllText(GetLocalFilePath(filename));
        }

        public bool FolderExist(string str)
        {
            return Directory.Exists(GetLocalFilePath(str));
        }

        public List<String> GetFoldersList()
        {
            return Directory.GetDirectories(GetLocalFilePath("")).Select(Path.GetFileName).ToList();
        }

        public int getNumOfFiles(string folder)
        {
            return Directory.GetFiles(GetLocalFilePath(folder)).Length;
        }

        /// <summary>
        /// A PNG keeps its width and height as big-endian numbers in bytes 16 to 23 of its header.
        /// </summary>
        public Size getImageWidthAndHeight(string imgUrl)
        {
            var head = new byte[24];
            using (var file = File.OpenRead(GetLocalFilePath(imgUrl))) {
                file.Read(head, 0, head.Length);
            }
            return new Size(head[16] << 24 | head[17] << 16 | head[18] << 8 | head[19],
                            head[20] << 24 | head[21] << 16 | head[22] << 8 | head[23]);
        }
    }
}
