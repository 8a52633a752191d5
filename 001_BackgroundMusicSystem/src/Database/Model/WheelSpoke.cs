/*
 * Describes one position on a wheel and the item it resolves to. It carries nullable references to
 * a wheel, message category and channel, plus an optional condition. It also holds estimated start
 * and end times, cue and level data, and song or message metadata such as title, artists, year and
 * ten user-defined fields. The class is marked Serializable, so serializers that need that
 * attribute need it on each field type as well, including SongCharacteristic.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BackgroundMusicSystem.Scheduler;

namespace BackgroundMusicSystem.Database.Model
{
    [Serializable]
    public class WheelSpoke
    {
        public Guid Id { get; set; }
        public Guid? fk_message_wheel_id { get; set; }
        public Guid? fk_message_categories_id { get; set; }
        public Guid? fk_channel_id { get; set; }
        public Guid? history_id { get; set; }


        #region Position
        public int Position { get; set; }
        #endregion

        #region Condition
        public string ConditionColumn { get; set; }
        public string ConditionArgs { get; set; }
        /// <summary>
        /// The condition fields are all nullable, so a spoke can carry no condition at all.
        /// </summary>
        public bool? ConditionPrevious { get; set; }
        public byte? ConditionOperator { get; set; }

        #endregion
        /// <summary>
        /// Not nullable, so a spoke whose times are never set holds DateTime.MinValue.
        /// </summary>
        public DateTime EstimatedStartTime { get; set; }
        public DateTime EstimatedEndTime { get; set; }
        public bool isScheduled { get; set; }
        public bool isDropIn { get; set; }
        public Guid? songID { get; set; }
        public Guid? messageID { get; set; }
        public double CueMarkerStart { get; set; }
        public double CueMarkerMix { get; set; }
        /// <summary>
        /// A float here but a double in CommercialMessage, so copying a message's level into a
        /// spoke needs an explicit narrowing cast.
        /// </summary>
        public float LevelReference { get; set; }

        #region Song / Message
        public string Title { get; set; }
        public string Artist1 { get; set; }
        public string Artist2 { get; set; }
        public string Artist3 { get; set; }
        public string AudioFilename { get; set; }
        public int Year { get; set; }
        public string UserDef1 { get; set; }
        public string UserDef2 { get; set; }
        public string UserDef3 { get; set; }
        public string UserDef4 { get; set; }
        public string UserDef5 { get; set; }
        public string UserDef6 { get; set; }
        public string UserDef7 { get; set; }
        public string UserDef8 { get; set; }
        public string UserDef9 { get; set; }
        public string UserDef10 { get; set; }
        public SongCharacteristic[] Characteristics { get; set; }
        #endregion
    }
}
