/*
 * Links a folder path to a message category.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class import_folder
    {
        public Guid Id { get; set; }
        public string FolderPath { get; set; }
        public Guid fk_message_categories_id { get; set; }
    }
}
