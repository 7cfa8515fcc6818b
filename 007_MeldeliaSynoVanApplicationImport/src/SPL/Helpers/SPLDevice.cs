/*
 * Collects the state for importing one meter's SPL file: its expected channels, the channels found
 * in the file, the date range, the parsed readings and the pass/fail result with its message.
 * Assigning a device id, in the constructor or through DeviceId, looks the device up through
 * IoC-resolved services to fill RealChannels, TimeOffset and LastRead. The caller then sets
 * InitialDate before FinalDate, adds channels and readings, checks them, and calls SaveReadings
 * and SaveLog to persist the readings, the new last-read time and an import log entry.
 */
namespace Meldelia.SynoVan.Application.ImportExport.Main.SPL.Helpers
{
    using Meldelia.SynoVan.Domain.MainModule;
    using Meldelia.SynoVan.Domain.MainModule.Entities;
    using Meldelia.SynoVan.Infrastructure.CrossCutting.IoC;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class SPLDevice
    {
        private string deviceId;
        private List<LoadProfileReading> readingsToAdd;
        private List<short> channels;
        private List<short> realChannels;
        private DateTime? initialDate;
        private DateTime? finalDate;
        private int daysOfConsumption;

        /// <summary>
        /// Performs no device lookup, so LastRead stays null and RealChannels stays empty until
        /// DeviceId is assigned.
        /// </summary>
        public SPLDevice()
        {
            channels = new List<short>();
            Pass = true;
            this.readingsToAdd = new List<LoadProfileReading>();
            this.realChannels = new List<short>();
            this.Error = string.Empty;
            this.StartDate = DateTime.Now;
            this.EndDate = DateTime.Now;

        }

        public SPLDevice(string deviceId)
        {
            this.deviceId = deviceId;
            channels = new List<short>();
            Pass = true;
            this.readingsToAdd = new List<LoadProfileReading>();
            this.realChannels = new List<short>();
            this.Error = string.Empty;
            StartDate = DateTime.Now;
            EndDate = DateTime.Now;
            SearchDevice();
        }

        public List<LoadProfileReading> ReadingsToAdd
        {
            get { return this.readingsToAdd; }
        }

        public string DeviceId
        {
            get { return deviceId; }
            // Each assignment repeats the lookup and adds the found channels to RealChannels
            // again, since that list is not cleared first.
            set
            {
                deviceId = value;
                SearchDevice();
            }
        }

        public List<short> Channels
        {
            get { return this.channels; }
        }
        public List<short> RealChannels
        {
            get { return this.realChannels; }
        }

        /// <summary>
        /// Indica si esta aprobado o desaprobado
        /// </summary>
        public bool Pass { get; set; }

        /// <summary>
        /// INdica la primera fecha del archivo
        /// </summary>
        public DateTime? InitialDate
        {
            get
            {
                return initialDate;
            }
            set
            {
                // A value earlier than LastRead, or null once LastRead is known, is silently
                // ignored and the previous value kept; with LastRead unset any value, null
                // included, is taken.
                if (!LastRead.HasValue || (value.HasValue && value >= LastRead.Value))
                {
                    this.initialDate = value;
                }
            }
        }


        /// <summary>
        /// INdica la segunda fecha del archivo
        /// </summary>
        public DateTime? FinalDate
        {
            get { return finalDate; }
            set
            {
                // Only a value strictly later than an already set InitialDate is stored, so
                // InitialDate must be assigned first. Whole days are kept: Jan 1 00:00 to Jan 3
                // 12:00 gives 2.
                if (initialDate.HasValue && value.HasValue && value > initialDate.Value)
                {
                    finalDate = value;
                    TimeSpan ts = finalDate.Value.Subtract(initialDate.Value);
                    this.daysOfConsumption = ts.Days;
                }
            }
        }

        /// <summary>
        /// Indica cual es la ultima lectura del medidor
        /// </summary>
        public DateTime? LastRead { get; set; }

        /// <summary>
        /// Indica los dias de consumo
        /// </summary>
        public int DaysOfConsumption
        {
            get { return daysOfConsumption; }
        }

        /// <summary>
        /// Indica si existe un offset
        /// </summary>
        public int TimeOffset { get; set; }
        /// <summary>
        /// Indica el mensaje de error
        /// </summary>
        public string Error { get; set; }

        /// <summary>
        /// Indica el tiempo que se demora cada archivo en procesarse
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }


        public void AddReading(LoadProfileReading read)
        {
            readingsToAdd.Add(read);
        }

        public void AddChannel(short channel)
        {
            channels.Add(channel);
        }



        /// <summary>
        /// Compares only the counts, not the channel numbers; a mismatch also marks the device as
        /// failed.
        /// </summary>
        public bool DoesChannelsMatch()
        {
            if (realChannels.Count != channels.Count)
            {
                Pass = false;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first expected channel missing from the file's channels, or 0 when every
        /// expected channel is present.
        /// </summary>
        public short FirstChannelNotFound()
        {
            foreach (short realChannel in realChannels)
                if (!channels.Contains(realChannel))
                    return realChannel;

            return 0;
        }

        /// <summary>
        /// Queries the reading detail service on every call; 0 means no detail has that channel.
        /// </summary>
        public int GetReadingDetailId(short channel)
        {
            var readingDetails =
                IoCFactory.Resolve<IReadingDetailService>().GetDeviceReadingDetails(deviceId).Where(
                x => x.Channel == channel).FirstOrDefault();

            if (readingDetails != null)
            {
                return readingDetails.ReadingDetailId;
            }

            return 0;

        }

        /// <summary>
        /// Valida si la fecha inicial y final son iguales a los datos que existen en el dispositivo
        /// </summary>
        /// <param name="ini"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public bool ValidateEqualDates(DateTime ini, DateTime end)
        {
            // A date that was never set does not fail the check; only a set date that differs
            // does.
            if (InitialDate.HasValue && InitialDate != ini)
                return false;

            if (FinalDate.HasValue && FinalDate != end)
                return false;

            return true;
        }


        /// <summary>
        /// Guarda las lecturas al medidor y las fechas que tiene
        /// </summary>
        public void SaveReadings()
        {
            // FinalDate must be set, or finalDate.Value throws. The last read becomes 15 minutes
            // before the final date, and the UTC time subtracts TimeOffset hours: final 10:00 with
            // offset -5 gives 09:45 and UTC 14:45.
            LastRead lastread = IoCFactory.Resolve<ILastReadService>().GetDeviceLastRead(deviceId);
            lastread.DateTime = this.finalDate.Value.AddMinutes(-15);
            lastread.LastLoadProfileUTCDateTime = lastread.DateTime.AddHours(-(TimeOffset));
            lastread.DeviceId = deviceId;

            // Readings are stored before the last-read record is updated.
            IoCFactory.Resolve<ILoadProfileService>().AddLoadProfileReadings(readingsToAdd , true);
            IoCFactory.Resolve<ILastReadService>().ModifyLastRead(lastread);
        }


        public void SaveLog(string path)
        {
            ImportLog log = new ImportLog()
            {
                EndDate = this.EndDate,
                FileName = Path.GetFileName(path),
                FileType = "SPL",
                ImportDate = DateTime.Now,
                StartDate = this.StartDate,
                Status = this.Pass,
                DeviceId = this.DeviceId
            };
            // StartDate and EndDate both default to construction time, so the duration is near
            // zero unless the caller sets them.
            log.TotalSeconds = (log.EndDate - log.StartDate).TotalSeconds;
            if (!Pass)
                log.Message = this.Error;

            IoCFactory.Resolve<Meldelia.SynoVan.Domain.MainModule.ImportExport.IImportLogService>().AddImportLog(log);
        }




        private void SearchDevice()
        {

            // When the device is not found the method marks the import as failed and returns
            // before channels, offset and LastRead are set.
            var device = IoCFactory.Resolve<IDeviceService>().GetDeviceById(deviceId);
            if (device == null)
            {
                Pass = false;
                return;
            }

            // Only variables of type PowerDeliveredKWH count as expected channels.
            IoCFactory.Resolve<IDeviceVariableService>()
                      .GetDeviceVariablesByDeviceId(deviceId).Where(
                       x => x.VariableType == PSVarType.PowerDeliveredKWH)
                       .ToList().ForEach(x => this.realChannels.Add((short)x.Channel));

            TimeOffset = SPLHelper.GetOffset(device.TimeZone);
            LastRead = IoCFactory.Resolve<ILastReadService>().GetDeviceLastRead(deviceId).DateTime;
            // The stored time is shifted by TimeOffset hours, so 09:45 with offset -5 becomes
            // 04:45; a missing value or one not later than ten years before today becomes exactly
            // ten years before today.
            if (LastRead.HasValue && LastRead > DateTime.Today.AddYears(-10))
                this.LastRead = LastRead.Value.AddHours(TimeOffset);
            else
                this.LastRead = DateTime.Today.AddYears(-10);
        }


    }
}
