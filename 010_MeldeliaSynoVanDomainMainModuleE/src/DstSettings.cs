/*
 * Builds start and end transition rules from two hex strings and anchors each one to a year near
 * today.
 */
using System;

namespace Meldelia.SynoVan.Domain.MainModule.Entities
{
    public class DstSettings
    {
        DstObject initialDst;
        DstObject finalDst;
        string initialSettings;
        string finalSettings;

        /// <summary>
        /// Leaves both rules null.
        /// </summary>
        public DstSettings()
        {

        }

        public DstSettings(string initialSettings, string finalSettings)
        {
            this.initialSettings = initialSettings;
            this.finalSettings = finalSettings;
            Initialize();
        }

        public DstObject InitialDst
        {
            get { return initialDst; }
        }

        public DstObject FinalDst
        {
            get { return finalDst; }
        }

        private void Initialize()
        {
            this.initialDst = new DstObject(initialSettings);
            this.finalDst = new DstObject(finalSettings);
            // A start month later than the current month belongs to last year, e.g. start month 10
            // read in June uses last year.
            if (initialDst.Month > DateTime.Now.Month)
            {
                initialDst.UpdateDstDate(DateTime.Now.Year - 1);
            }
            else
            {
                initialDst.UpdateDstDate(DateTime.Now.Year);
            }
            // The end falls in the start's year only when its month is later, otherwise in the
            // next year. For example, start 10 and end 3 places the end one year after the start.
            if (this.initialDst.Month < this.finalDst.Month)
            {
                finalDst.UpdateDstDate(initialDst.Year);
            }
            else
            {
                finalDst.UpdateDstDate(initialDst.Year + 1);
            }
        }
    }
}
