/*
 * Contract for platform file access: local paths, text loading, folder checks and listing, file
 * counts and image sizes.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace TorneVex
{
    public interface IFileHelper
    {
        string GetLocalFilePath(string filename);
        string LoadText(string filename);

        bool FolderExist(string str);
        List<String> GetFoldersList();
        int getNumOfFiles(string folder);
        Xamarin.Forms.Size getImageWidthAndHeight(string imgUrl);
    }
}
