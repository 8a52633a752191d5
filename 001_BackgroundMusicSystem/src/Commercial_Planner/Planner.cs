/*
 * Groups a list of Break models with a zone Guid and a commercial category Guid.
 */
namespace BackgroundMusicSystem.Commercial_Planner
{
    using System;
    using System.Collections.Generic;
    using NLog;
    using Models;

    public class Planner
    {
        public List<Models.Break> CommercialBreaks { get; set; }

        public Guid ZoneId { get; set; }

        public Guid CommercialCategoryId { get; set; }

        /// <summary>
        /// Returns null as written, so any caller must handle a null list.
        /// </summary>
        public List<Guid> GetNextBreak()
        {
            return null;
        }

        private void PlanCommercialBreaks()
        {
        }
    }
}
