/*
 * One processing entry for a zone: a parameter string, a priority, an active flag and whether it
 * applies to the master output.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace BackgroundMusicSystem.Database.Model
{
    [CLSCompliant(true)]
    class ProcessingParameters
    {
        #region Public Properties

        public Guid Id { get; set; }
        public Guid fk_zone_id { get; set; }
        public bool Type { get; set; }
        public string Parameters { get; set; }
        public int Priority { get; set; }
        public bool Active { get; set; }
        public bool ApplyToMasterOutput { get; set; }
        #endregion
    }

}
