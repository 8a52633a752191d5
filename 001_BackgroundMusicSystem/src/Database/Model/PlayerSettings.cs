/*
 * Settings for one zone's player: its identity and machine link, output type and device, panning
 * and mono, gain control level, music target level, limiter settings and a VST file with its
 * configuration.
 */
namespace BackgroundMusicSystem.Database.Model
{
    using System;

    [CLSCompliant(true)]

    public class PlayerSettings
    {
        public Guid Id { get; set; }
        public Guid fk_machine_Id { get; set; }
        public int Zone_Number { get; set; }
        public String Name { get; set; }
        public Boolean Synchronise_Schedule { get; set; }
        public int Flags { get; set; }
        public float Panning { get; set; }
        public Boolean Mono { get; set; }

        public SoundcardType Endpoint_Type { get; set; }
        public int Endpoint_Device { get; set; }

        /// <summary>
        /// The members are 2 and 3, so a stored value of 0 or 1 still casts to this enum but
        /// matches no named member.
        /// </summary>
        public enum SoundcardType
        {
            ASIO = 2,
            WASAPI = 3,
        }

        public AGC_Agression AGC_Aggression { get; set; }

        /// <summary>
        /// Levels run from 0 for Deactivated to 4 for VeryHard.
        /// </summary>
        public enum AGC_Agression : int
        {
            Deactivated = 0,
            Soft = 1,
            Medium = 2,
            Hard = 3,
            VeryHard = 4
        }

        public float Music_TargetDB { get; set; }
        /// <summary>
        /// Both limiter flags default to true and the music tolerance to 0.1, while the zone
        /// threshold has no initializer and starts at 0.
        /// </summary>
        public bool BrickWallLimiterMusic { get; set; } = true;
        public float BrickWallLimiterMusicTolerance { get; set; } = 0.1f;
        public float BrickWallLimiterZoneThreshold { get; set; }
        public bool BrickWallLimiterZone { get; set; } = true;

        public string VST_File { get; set; }
        public string VST_Config { get; set; }
    }
}
