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
                    // A WAV's INFO artist (IART) comes out of TagLib as the album artist.
                    var artist = string.IsNullOrEmpty(tag.JoinedPerformers) ? tag.JoinedAlbumArtists : tag.JoinedPerformers;
                    if (string.IsNullOrEmpty(title) && string.IsNullOrEmpty(artist)) return null;
                    return new TAG_INFO
                    {
                        filename = file,
                        title = string.IsNullOrEmpty(title) ? Path.GetFileNameWithoutExtension(file) : title,
                        artist = artist ?? string.Empty,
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
