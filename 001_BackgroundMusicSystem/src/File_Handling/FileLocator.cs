using System;
using System.IO;
using System.Linq;

namespace BackgroundMusicSystem.File_Handling
{
    sealed class FileLocator
    {

        /// <summary>
        /// Find the first Master folder 
        /// </summary>
        public static string Find_Master_Folder()
        {
            // updateBaseDirectory holds folders separated by "|". Empty entries are dropped, so
            // "a||b" gives a and b.
            string[] masterfolders = Properties.Settings.Default.updateBaseDirectory.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);
            if (masterfolders.Any())
            {
                return masterfolders[0];
            }
            // An empty string, not null, when no folder is configured.
            return string.Empty;

        }

        
        /// <summary>
        /// This method tried to locate the file based on the information it is given from the database
        /// </summary>
        /// <param name="filename">The original file path from the database</param>
        /// <returns>A fully qualified path to the file, if it could be found, and null if it was not found</returns>
        public static string Find_File(string filename)
        {
            // Null or empty input gives an empty string, a rooted path comes back unchecked, and a
            // relative path found nowhere gives null.
            if (filename == null)
                return String.Empty;
            if (filename.Length == 0)
                return String.Empty;


            if (Path.IsPathRooted(filename))
            {
                return filename;
            }
            string[] possibleDirs = Properties.Settings.Default.updateBaseDirectory.Split(new[] {"|"}, StringSplitOptions.RemoveEmptyEntries);

            // The first configured folder that contains the file wins.
            foreach (string dir in possibleDirs)
            {
                string fullTest = Path.Combine(dir, filename);
                if (File.Exists(fullTest))
                {
                    return fullTest;
                }
            }
            return null;
        }


    }
}
