/*
 * Wraps one scored unit of scheduling work tagged by WorkTypes, with overloaded constructors for
 * whichever mix of name, number and Guid the caller has; fields a constructor skips keep their
 * defaults.
 */
using System;

namespace BackgroundMusicSystem
{
    public class Work
    {
        public WorkTypes Type { get; set; }

        public double Score { get; set; }

        public string Name { get; set; }

        public int Number { get; set; }

        public Guid Id { get; set; }


        public Work(
            WorkTypes type,
            double score,
            string name,
            int number,
            Guid id)
        {
            this.Type = type;
            this.Score = score;
            this.Name = name;
            this.Number = number;
            this.Id = id;
        }

        /// <summary>
        /// Name stays null and Id stays Guid.Empty with this overload.
        /// </summary>
        public Work(
            WorkTypes type,
            double score,
            int number)
        {
            this.Type = type;
            this.Score = score;
            this.Number = number;
        }

        /// <summary>
        /// Number stays zero with this overload.
        /// </summary>
        public Work(
            WorkTypes type,
            double score,
            string name,
            Guid id)
        {
            this.Type = type;
            this.Score = score;
            this.Name = name;
            this.Id = id;
        }

        /// <summary>
        /// Id stays Guid.Empty here; note number comes before name, unlike the Guid overload where
        /// name is third.
        /// </summary>
        public Work(
            WorkTypes type,
            double score,
            int number,
            string name)
        {
            this.Type = type;
            this.Score = score;
            this.Name = name;
            this.Number = number;
        }

        /// <summary>
        /// Explicit values fix each kind's integer, so stored or compared numbers keep their
        /// meaning if members are reordered.
        /// </summary>
        public enum WorkTypes
        {
            Attribute = 0,
            Artist = 1,
            Title = 2,
            Priority = 3,
        }
    }
}
