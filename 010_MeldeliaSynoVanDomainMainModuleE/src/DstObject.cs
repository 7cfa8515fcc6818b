/*
 * Decodes a 16-character hex string into date-rule fields and turns them into a concrete
 * transition date for a chosen year. The constructor parses the string at once, so a malformed
 * string fails at construction. UpdateDstDate must be called before DstDate is read, because
 * DstDate holds its default value until then.
 */
using System;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Exceptions;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public class DstObject
    {
        readonly string dstString;

        public DstObject(string dstSettings)
        {
            this.dstString = dstSettings;
            Initialize();
        }

        public DateTime DstDate { get; set; }

        public int Year { get; set; }

        public int Month { get; set; }

        public int DayOfWeek { get; set; }

        public int Day { get; set; }

        public int Hour { get; set; }

        public int Minute { get; set; }

        public int Second { get; set; }

        public int Milisecond { get; set; }

        private void Initialize()
        {
            try
            {
                // Each field is two hex digits at a fixed offset, e.g. "0A" at offset 2 gives
                // Month 10. A string shorter than 16 characters makes Substring throw.
                Year = Convert.ToInt32(dstString.Substring(0, 2), 16);

                Month = Convert.ToInt32(dstString.Substring(2, 2), 16);

                DayOfWeek = Convert.ToInt32(dstString.Substring(4, 2), 16);

                Day = Convert.ToInt32(dstString.Substring(6, 2), 16);

                Hour = Convert.ToInt32(dstString.Substring(8, 2), 16);

                Minute = Convert.ToInt32(dstString.Substring(10, 2), 16);

                Second = Convert.ToInt32(dstString.Substring(12, 2), 16);

                Milisecond = Convert.ToInt32(dstString.Substring(14, 2), 16);
            }
            catch (Exception e)
            {
                // Any parse failure, including a null string, is rethrown as PSException code
                // 50000 with the raw string and the cause attached.
                throw new PSException(50000, String.Format("Error initializing DST settings object {0}", dstString), e);
            }
        }

        public void UpdateDstDate(int year)
        {
            this.Year = year;
            DateTime tempDate = new DateTime(year, Month, 1);
            // Day counts occurrences. Walking from the 1st, each date whose weekday (Sunday = 0)
            // equals DayOfWeek decrements it, e.g. Day 2 with DayOfWeek 0 stops on the second
            // Sunday.
            int count = Day;
            int tempDay = 0;
            while (true)
            {
                if ((int)tempDate.DayOfWeek == DayOfWeek)
                {
                    count--;
                    tempDay = tempDate.Day;
                }

                if (count == 0)
                {
                    tempDay = tempDate.Day;
                    break;
                }

                tempDate = tempDate.AddDays(1);

                // Stop at the end of the month and keep the last occurrence found.
                if (tempDate.Month != Month)
                {
                    break;
                }
            }

            DstDate = new DateTime(Year, Month, tempDay, Hour, Minute, Second);
        }
    }
}
