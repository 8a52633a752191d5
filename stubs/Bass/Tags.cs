// Stand-in for the BASS audio library's tag reader (namespace Un4seen.Bass.AddOn.Tags): reads a
// file's title and artist through the TagLibSharp package.
using System;
using System.IO;

namespace Un4seen.Bass.AddOn.Tags
{
    public class TAG_INFO
    {
        public string filename = string.Empty;
        public string title = string.Empty;
        public string artist = string.Empty;
        public string album = string.Empty;

        public override string ToString() => string.IsNullOrEmpty(artist) ? title : artist + " - " + title;
    }

    public static class BassTags
    {
        /// <summary>The file's tags, or null when it has no title or artist tag or can't be read; with an artist but no title, the title is the file name without extension.</summary>
        public static TAG_INFO BASS_TAG_GetFromFile(string file)
        {
            try
            {
                using (var f = TagLib.File.Create(file))
                {
                    var tag = f.Tag;
                    var title = tag.Title;
                    if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(tag.JoinedPerformers)) return null;
                    return new TAG_INFO
                    {
                        filename = file,
                        title = string.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(file) : title,
                        artist = tag.JoinedPerformers ?? string.Empty,
                        album = tag.Album ?? string.Empty
                    };
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
