using System;
using System.Collections.Generic;
using System.IO;

namespace BackgroundMusicSystem.File_Handling
{
    public class FileHelper
    {

        /// <summary>
        /// Collects all audio files in the given directory and its subdirectories
        /// </summary>
        /// <param name="initial">The directory to start searching in</param>
        /// <returns>The list of audio files found</returns>
        public static List<string> GetFilesRecursive(string initial)
        {
            // This list stores the results.
            List<string> result = new List<string>();

            // This stack stores the directories to process.
            Stack<string> stack = new Stack<string>();

            // Add the initial directory
            stack.Push(initial);

            // Continue processing for each stacked directory
            while (stack.Count > 0)
            {
                // Get top directory
                string dir = stack.Pop();
                // A directory that cannot be read, or that disappears during the walk, is skipped
                // silently together with everything below it.
                try
                {
                    // Add all files at this directory to the result List.
                    result.AddRange(Directory.GetFiles(dir, "*.wav"));
                    // There is one search per extension, so results are grouped by extension
                    // within each directory. A three-letter pattern such as *.wav also matches
                    // longer extensions that start with it.
                    result.AddRange(Directory.GetFiles(dir, "*.mp3"));
                    result.AddRange(Directory.GetFiles(dir, "*.wma"));
                    result.AddRange(Directory.GetFiles(dir, "*.aac"));
                    result.AddRange(Directory.GetFiles(dir, "*.m4a"));
                    result.AddRange(Directory.GetFiles(dir, "*.flac"));

                    // Add all directories 
                    foreach (string dn in Directory.GetDirectories(dir))
                    {
                        // The stack makes the walk depth-first, and the result is not sorted.
                        stack.Push(dn);
                    }
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            // Return the list
            return result;
            
        }


    }
}
