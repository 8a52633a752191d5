/*
 * One named float parameter, linked through fkProcessingId to another record's Guid.
 */
using System;


namespace BackgroundMusicSystem.Database.Model
{
    [CLSCompliant(true)]

    public class ProcessingParameter
    {
        public Guid Id { get; set; }
        public Guid fkProcessingId { get; set; }
        public String ParameterName { get; set; }
        public float ParameterValue { get; set; }
    }
}
