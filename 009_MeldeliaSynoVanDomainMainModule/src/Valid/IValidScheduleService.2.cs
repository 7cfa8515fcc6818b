/*
 * Declares the same five operations as the audit master service, typed for ValidSchedule: list
 * all, add one or many, modify, remove.
 */
using System.Collections.Generic;
using Meldelia.SynoVan.Domain.MainModule.Entities;

namespace Meldelia.SynoVan.Domain.MainModule.Valid
{
    public interface IValidScheduleService
    {
        List<ValidSchedule> GetValidSchedules();
        void AddValidSchedule(ValidSchedule validSchedule);
        void AddValidSchedules(List<ValidSchedule> validSchedule);
        void ModifyValidSchedule(ValidSchedule validSchedule);
        void RemoveValidSchedule(ValidSchedule validSchedule);
    }
}
