/*
 * Valid-schedule contract: list all schedules, add, remove or modify one, and add a list of
 * schedules.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    public interface IValidScheduleService
    {
        List<ValidSchedule> GetValidSchedules();
        void AddValidSchedule(ValidSchedule validSchedule);
        void RemoveValidSchedule(ValidSchedule validSchedule);
        void ModifyValidSchedule(ValidSchedule validSchedule);
        void AddValidSchedules(List<ValidSchedule> validSchedule);
    }
}
