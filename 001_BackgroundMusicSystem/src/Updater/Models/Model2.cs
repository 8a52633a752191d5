/*
 * Plain data classes with auto-properties and no behaviour: channels, characteristics, messages
 * and their categories, mixins, schedules, songs, song plays and wheels with their spokes. They
 * refer to one another mostly through Guid properties whose names start with fk_, and in three
 * classes (Channel, Song, Wheel) also through IEnumerable properties that hold related items
 * directly. No class has a constructor or initializer, so every string and collection starts null
 * and every number, bool, Guid and DateTime starts at its type's default until a caller assigns
 * it.
 */
using System;
using System.Collections.Generic;

namespace BackgroundMusicSystem.Updater.Models
{
    /// <summary>
    /// The four numbered setAttrib amount and breakable pairs are separate properties rather than
    /// an array, so code that walks them has to name each one, and a fifth would need new
    /// properties.
    /// </summary>
    public class Channel
    {
        public System.Guid ID { get; set; }
        public string Name { get; set; }
        public int setAttrib_1_amount { get; set; }
        public int setAttrib_2_amount { get; set; }
        public int setAttrib_3_amount { get; set; }
        public int setAttrib_4_amount { get; set; }
        public bool setAttrib_1_breakable { get; set; }
        public bool setAttrib_2_breakable { get; set; }
        public bool setAttrib_3_breakable { get; set; }
        public bool setAttrib_4_breakable { get; set; }
        public bool seasonalRestriction_breakable { get; set; }
        public bool dayRestrictions_breakable { get; set; }
        public bool timeRestrictions_breakable { get; set; }
        /// <summary>
        /// Each of these three rule groups pairs a bool with one or more int values. A Channel
        /// built without setting them has every switch false and every count 0.
        /// </summary>
        public bool last_play_song_rule_on { get; set; }
        public int last_play_song_rule_days { get; set; }
        public int last_play_song_rule_mins { get; set; }
        public bool yesterday_artist_rule_on { get; set; }
        public int yesterday_artist_rule_mins { get; set; }
        public bool yesterday_song_rule_on { get; set; }
        public int yesterday_song_rule_mins { get; set; }
        /// <summary>
        /// Holds whole channel_characteristic objects, each with its own ID and attributeNumber.
        /// Song.Characteristics holds bare Guids instead. Left unassigned, this is null, not empty,
        /// so enumerating it throws.
        /// </summary>
        public IEnumerable<channel_characteristic> Characteristics { get; set; }
    }

    public class channel_characteristic
    {
        public System.Guid ID { get; set; }
        public System.Guid fk_categoryID { get; set; }
        public int attributeNumber { get; set; }
    }

    public class characteristic
    {
        public System.Guid ID { get; set; }
        public string Name { get; set; }
        public int attributeNumber { get; set; }
        /// <summary>
        /// Nullable here and in Message and schedule. message_category.CreationDate is a plain
        /// DateTime that can never be null.
        /// </summary>
        public System.Nullable<System.DateTime> CreationDate { get; set; }
    }

    public class Message
    {
        public System.Guid ID { get; set; }
        public System.Guid fk_messageCategoryID { get; set; }
        public string Title { get; set; }
        public string AudioFileName { get; set; }
        /// <summary>
        /// These three are double, while Song.LevelReference is float. A Song value copies into a
        /// Message implicitly, but the reverse needs an explicit cast.
        /// </summary>
        public double CueMarkerStart { get; set; }
        public double CueMarkerMix { get; set; }
        public double LevelReference { get; set; }
        /// <summary>
        /// Null means no date is set. A lifted comparison such as expireDate &lt; DateTime.Now
        /// evaluates to false when expireDate is null.
        /// </summary>
        public System.Nullable<System.DateTime> commenceDate { get; set; }
        public System.Nullable<System.DateTime> expireDate { get; set; }
        /// <summary>
        /// The seven day flags are independent bools, and nothing here requires any of them to be
        /// true. A new Message has all seven false.
        /// </summary>
        public bool Monday { get; set; }
        public bool Tuesday { get; set; }
        public bool Wednesday { get; set; }
        public bool Thursday { get; set; }
        public bool Friday { get; set; }
        public bool Saturday { get; set; }
        public bool Sunday { get; set; }
        /// <summary>
        /// These are plain ints with no range checks here. Unset, each reads 0.
        /// </summary>
        public int todStart { get; set; }
        public int todEnd { get; set; }
        public int seasonalDateStart { get; set; }
        public int seasonalDateEnd { get; set; }
        public int targetPlaysPerDay { get; set; }
        public int minimumSeperationMinutes { get; set; }
        public System.Nullable<System.DateTime> CreationDate { get; set; }
        public string CreationMachine { get; set; }
        public string AudioChecksum { get; set; }
        public string PresignedURL { get; set; }
    }

    public class message_category
    {
        public System.Guid ID { get; set; }
        public string Name { get; set; }
        public double VolumeOffset { get; set; }
        public System.Guid fk_CustomerID { get; set; }
        /// <summary>
        /// This one is not nullable, so an unassigned value reads DateTime.MinValue rather than
        /// null.
        /// </summary>
        public System.DateTime CreationDate { get; set; }
        public string CreationMachine { get; set; }
    }

    public class Mixin
    {
        /// <summary>
        /// This class spells its key Id rather than ID, and its exact_start and exact_end cannot be
        /// null.
        /// </summary>
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public int start_mmdd { get; set; }
        public int end_mmdd { get; set; }
        public System.DateTime exact_start { get; set; }
        public System.DateTime exact_end { get; set; }
        public int interval { get; set; }
        public int ZoneNumber { get; set; }
        public System.Guid fk_channel_Id { get; set; }
    }

    public class schedule
    {
        /// <summary>
        /// A schedule links one set and one wheel by Guid. zone, day_of_week and hhmm are unchecked
        /// ints.
        /// </summary>
        public System.Guid scheduleID { get; set; }
        public System.Guid fk_setID { get; set; }
        public System.Guid fk_wheelID { get; set; }
        public int zone { get; set; }
        public int day_of_week { get; set; }
        public int hhmm { get; set; }
        public bool exact { get; set; }
        public System.Nullable<System.DateTime> CreationDate { get; set; }
        public string CreationMachine { get; set; }
    }

    public class Song
    {
        public System.Guid SongId { get; set; }
        public string Title { get; set; }
        public string Artist1 { get; set; }
        public string Artist2 { get; set; }
        public string Artist3 { get; set; }
        public string AudioFileName { get; set; }
        public double CueMarkerStart { get; set; }
        public double CueMarkerIntro { get; set; }
        public double CueMarkerMix { get; set; }
        public double CueMarkerDJStart { get; set; }
        public double CueMarkerDJMix { get; set; }
        /// <summary>
        /// This is float, unlike the double LevelReference on Message.
        /// </summary>
        public float LevelReference { get; set; }
        public int Priority { get; set; }
        public int Year { get; set; }
        public System.Nullable<System.DateTime> CommenceDate { get; set; }
        public System.Nullable<System.DateTime> ExpireDate { get; set; }
        public int TodStart { get; set; }
        public int TodEnd { get; set; }
        public int SeasonalDateStart { get; set; }
        public int SeasonalDateEnd { get; set; }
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
        public bool dowMonday { get; set; }
        public bool dowTuesday { get; set; }
        public bool dowWednesday { get; set; }
        public bool dowThursday { get; set; }
        public bool dowFriday { get; set; }
        public bool dowSaturday { get; set; }
        public bool dowSunday { get; set; }
        public string AudioChecksum { get; set; }
        /// <summary>
        /// Both lists hold only Guids, so turning them into characteristic or Channel objects needs
        /// a separate lookup. Each is null until assigned.
        /// </summary>
        public IEnumerable<Guid> Characteristics { get; set; }
        public IEnumerable<Guid> Channels { get; set; }
        public string PresignedURL { get; set; }
    }

    /// <summary>
    /// SongPlay has no key property of its own, unlike most classes here. It carries only the song
    /// reference, the playdate and a playerID.
    /// </summary>
    public class SongPlay
    {
        public System.Guid fk_songID { get; set; }
        public System.DateTime playdate { get; set; }
        public int playerID { get; set; }
    }

    /// <summary>
    /// Pairs one characteristic with one song through two Guids. Its own ID is separate from both.
    /// </summary>
    public class song_characteristic
    {
        public System.Guid ID { get; set; }
        public System.Guid fk_characteristicID { get; set; }
        public System.Guid fk_songID { get; set; }
    }

    public class Wheel
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public Guid fk_CustomerID { get; set; }
        /// <summary>
        /// Each spoke in this list also carries its own fk_wheelID and fk_CustomerID. Those are set
        /// independently, so nothing here keeps them equal to the owning Wheel's ID and
        /// fk_CustomerID.
        /// </summary>
        public IEnumerable<WheelSpoke> Spokes { get; set; }
    }

    public class WheelSpoke
    {
        public Guid ID { get; set; }
        public Guid fk_wheelID { get; set; }
        public Guid fk_CustomerID { get; set; }
        public Guid fk_MessageCategoryID { get; set; }
        public int Position { get; set; }
        /// <summary>
        /// In WheelSpoke, only this and the Condition properties below are nullable. HasValue is
        /// false when one is unset, and ConditionOperator is a short?, so a value needs a cast when
        /// read as int.
        /// </summary>
        public Guid? fk_ChannelID { get; set; }
        public string ConditionColumn { get; set; }
        public string ConditionArgs { get; set; }
        public bool? ConditionPrevious { get; set; }
        public short? ConditionOperator { get; set; }
    }
}
