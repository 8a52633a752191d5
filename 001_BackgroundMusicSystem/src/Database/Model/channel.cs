/*
 * Holds a channel's rotation settings. These are four attribute amounts, each with a breakable
 * flag, and breakable flags for seasonal, day and time restrictions. They also cover on/off
 * switches with day or minute windows for the last-play, yesterday-artist and yesterday-song
 * rules, and a channel type byte.
 */
using System;

namespace BackgroundMusicSystem.Database.Model
{
    public class channel
    {
        public Guid Id { get; set; }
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
        public bool last_play_song_rule_on { get; set; }
        public int last_play_song_rule_days { get; set; }
        public int last_play_song_rule_mins { get; set; }
        public bool yesterday_artist_rule_on { get; set; }
        public int yesterday_artist_rule_mins { get; set; }
        public bool yesterday_song_rule_on { get; set; }
        public int yesterday_song_rule_mins { get; set; }

        public byte ChannelType { get; set; }
    }
}
