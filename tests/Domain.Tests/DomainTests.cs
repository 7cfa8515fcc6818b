/*
 * Unit tests of domain logic that runs without a database. They cover the date ranges
 * DynamicDateHelper produces, change tracking of self-tracking entities and their collections, and
 * the round trip of export file settings through their stored text. They also cover the choice
 * between bulk and per-event inserts in EventsService, and DST date resolution. EventsService runs
 * against the in-memory fakes at the end of the file, which record what the service hands to the
 * repository and the tracer. PSCache.UseBulkInserts is a static switch, so each events test sets
 * it before building the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Meldelia.SynoVan.Domain.Core;
using Meldelia.SynoVan.Domain.Core.Entities;
using Meldelia.SynoVan.Domain.Core.Specification;
using Meldelia.SynoVan.Domain.MainModule;
using Meldelia.SynoVan.Domain.MainModule.Entities;
using Meldelia.SynoVan.Domain.MainModule.Entities.Custom;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core;
using Meldelia.SynoVan.Infrastructure.CrossCutting.Core.Tracing;
using Xunit;

namespace Domain.Tests
{
    public class DynamicDateTests
    {
        // Offsets in days from today: the range runs from 00:00 of the first day to 23:59 of the last.
        [Theory]
        [InlineData(DynamicDate.Today, 0, 0)]
        [InlineData(DynamicDate.Yesterday, -1, -1)]
        [InlineData(DynamicDate.Last3Days, -3, -1)]
        public void DayRanges(DynamicDate choice, int first, int last)
        {
            // Returns two values: the start of the range, then its end.
            DateTime[] dates = DynamicDateHelper.GetDates(choice);

            Assert.Equal(DateTime.Today.AddDays(first), dates[0]);
            // The end is 00:00 of the day after the last day, minus one minute. For Yesterday,
            // first and last are both -1, so the range runs from yesterday 00:00 to today 00:00
            // minus a minute, i.e. 23:59 yesterday.
            Assert.Equal(DateTime.Today.AddDays(last + 1).AddMinutes(-1), dates[1]);
        }

        [Fact]
        public void LastWeekAndLastMonthAreWholeCalendarPeriodsBeforeToday()
        {
            DateTime[] week = DynamicDateHelper.GetDates(DynamicDate.LastWeek);
            DateTime[] month = DynamicDateHelper.GetDates(DynamicDate.LastMonth);

            // The week starts on a Monday and ends seven days later minus a minute, Sunday 23:59,
            // wholly before today.
            Assert.Equal(DayOfWeek.Monday, week[0].DayOfWeek);
            Assert.Equal(week[0].AddDays(7).AddMinutes(-1), week[1]);
            Assert.True(week[1] < DateTime.Today);
            DateTime firstOfThisMonth = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // The month runs from the first of the previous month to one minute before the first
            // of this month.
            Assert.Equal(firstOfThisMonth.AddMonths(-1), month[0]);
            Assert.Equal(firstOfThisMonth.AddMinutes(-1), month[1]);
        }
    }

    public class EntityTrackingTests
    {
        /// <summary>
        /// MarkAsUnchanged makes the device look as if it had been loaded from storage, so later
        /// changes are tracked against a stored state.
        /// </summary>
        private static Device StoredDevice()
        {
            Device device = new Device { DeviceId = "D1" };
            device.MarkAsUnchanged();
            return device;
        }

        [Fact]
        public void AddingAVariableLinksItAndRemovingItUndoesOnlyTheAddition()
        {
            Device device = StoredDevice();
            DeviceVariable variable = new DeviceVariable { IdVar = "KWH" };

            device.DeviceVariables.Add(variable);

            // Adding to the collection sets the back reference and copies the parent's key into
            // the variable.
            Assert.Same(device, variable.Device);
            Assert.Equal("D1", variable.DeviceId);
            Assert.True(variable.ChangeTracker.ChangeTrackingEnabled);
            // A new child added to a stored parent is tracked as Added.
            Assert.Equal(ObjectState.Added, variable.ChangeTracker.State);

            device.DeviceVariables.Remove(variable);

            Assert.Null(variable.Device);
            // Removing a child that is still Added unlinks it but leaves it Added. The parent
            // records no removal, so nothing is deleted for an object that was never stored.
            Assert.Equal(ObjectState.Added, variable.ChangeTracker.State);
            Assert.False(device.ChangeTracker.ObjectsRemovedFromCollectionProperties.ContainsKey("DeviceVariables"));
        }

        [Fact]
        public void RemovingAStoredVariableRecordsTheRemovalAndDeletesIt()
        {
            Device device = new Device { DeviceId = "D1" };
            DeviceVariable variable = new DeviceVariable { IdVar = "KWH" };
            device.DeviceVariables.Add(variable);
            // Both are marked unchanged only after linking, so the variable now counts as a stored
            // child.
            device.MarkAsUnchanged();
            variable.MarkAsUnchanged();

            device.DeviceVariables.Remove(variable);

            // Removing a stored child marks it Deleted and lists it under the collection's name in
            // the parent's removal record.
            Assert.Equal(ObjectState.Deleted, variable.ChangeTracker.State);
            Assert.Contains(variable, device.ChangeTracker.ObjectsRemovedFromCollectionProperties["DeviceVariables"]);
        }

        [Fact]
        public void EditsMoveAStoredEntityToModifiedAndLockItsKey()
        {
            CommonTask task = new CommonTask { Id = 7, Frequency = "Day:1" };
            // An entity never marked unchanged starts tracking as Added, and setting a property
            // doesn't turn it into Modified.
            task.StartTracking();
            task.Period = 3;
            Assert.Equal(ObjectState.Added, task.ChangeTracker.State);

            // AcceptChanges makes the current values the stored ones, so the next edit yields
            // Modified.
            task.ChangeTracker.AcceptChanges();
            task.PSFrequency = Frequency.Hour;

            // Setting PSFrequency rewrites the Frequency text with the Period just set: Day:1 with
            // Period 3 and Hour gives Hour:3.
            Assert.Equal("Hour:3", task.Frequency);
            Assert.Equal(ObjectState.Modified, task.ChangeTracker.State);
            // Once the entity is tracked and no longer Added, changing its key Id throws.
            Assert.Throws<InvalidOperationException>(() => task.Id = 8);
        }

        [Fact]
        public void DeletingADeviceDeletesAndUnlinksItsStoredPrograms()
        {
            Device device = StoredDevice();
            DeviceProgram program = new DeviceProgram { DeviceId = "D1", ProgramDateTime = new DateTime(2020, 1, 1) };
            program.MarkAsUnchanged();
            device.DEVICE_CONFIGURATION.Add(program);

            // Deleting the parent cascades to the stored program: it is marked Deleted, its
            // TOPOLOGY link is cleared and the collection is emptied.
            device.MarkAsDeleted();

            Assert.Equal(ObjectState.Deleted, program.ChangeTracker.State);
            Assert.Null(program.TOPOLOGY);
            Assert.Empty(device.DEVICE_CONFIGURATION);
        }
    }

    public class ExportFileSettingTests
    {
        [Fact]
        public void FileSettingsEditedAfterAssignmentSurviveTheStoredText()
        {
            // FileSettings is assigned first and edited in place afterwards; the Settings text
            // must still carry those later edits.
            ExportFileSetting edited = new ExportFileSetting { CommonTaskId = 4, FileSettings = new FileSettings() };
            edited.FileSettings.Prefix = "PRE";
            edited.FileSettings.ApplicationCodeIndex = 2;

            // A second entity built only from that text, as when loaded, must parse the same
            // values back.
            ExportFileSetting loaded = new ExportFileSetting { CommonTaskId = 4, Settings = edited.Settings };

            Assert.Equal("PRE", loaded.FileSettings.Prefix);
            Assert.Equal(2, loaded.FileSettings.ApplicationCodeIndex);
        }
    }

    public class EventsServiceTests
    {
        [Theory]
        [InlineData(true, 1, 0)]
        [InlineData(false, 0, 2)]
        public void BulkSettingPicksOneBatchOrOneInsertPerEvent(bool bulk, int batches, int inserts)
        {
            FakeEventsRepository repository = new FakeEventsRepository();
            // The switch is static, so each test sets it and an earlier test's value doesn't carry
            // over.
            PSCache.UseBulkInserts = bulk;

            // Two events for one device. Bulk mode must give one AddItems batch; otherwise the
            // service must make one Add call per event.
            bool saved = new EventsService(repository, new FakeTrace()).AddEvents(new List<Events>
            {
                new Events { DeviceId = "D1", IdVar = "E1", ReadVal = 1 },
                new Events { DeviceId = "D1", IdVar = "E2", ReadVal = 2 }
            });

            Assert.True(saved);
            Assert.Equal(batches, repository.Batches.Count);
            Assert.Equal(inserts, repository.Added.Count);
            if (bulk)
                Assert.Equal(new[] { "E1", "E2" }, repository.Batches[0].Select(e => e.IdVar));
        }

        [Fact]
        public void ABulkBatchKeepsEachEventsUtcDateAccountAndClient()
        {
            FakeEventsRepository repository = new FakeEventsRepository();
            PSCache.UseBulkInserts = true;

            new EventsService(repository, new FakeTrace()).AddEvents(new List<Events> { new Events { DeviceId = "D1", IdVar = "E1", UTCYear = 2024, UTCMon = 3, AccountNo = "A1", ClientId = "C1" } });

            AlternativeEvents saved = repository.Batches[0][0];
            // Each of these fields must come through into the AlternativeEvents row of the batch.
            Assert.Equal("2024 3 A1 C1", string.Join(" ", saved.UTCYear, saved.UTCMon, saved.AccountNo, saved.ClientId));
        }

        [Fact]
        public void ABadEventFailsTheWholeBulkBatch()
        {
            FakeEventsRepository repository = new FakeEventsRepository();
            FakeTrace trace = new FakeTrace();
            PSCache.UseBulkInserts = true;

            // A null entry makes building the batch fail. The service then reports one error to
            // the tracer, hands nothing to the repository and returns false.
            bool saved = new EventsService(repository, trace).AddEvents(new List<Events> { new Events { IdVar = "E1" }, null });

            Assert.False(saved);
            Assert.Empty(repository.Batches);
            Assert.Single(trace.Errors);
        }
    }

    public class DstObjectTests
    {
        /// <summary>Occurrence 5 is the last one: March 2023 has four Sundays, the last on the 26th.</summary>
        [Fact]
        public void AFifthOccurrenceTheMonthLacksIsItsLastOne()
        {
            DstObject dst = new DstObject("0003000501000000");
            // UpdateDstDate resolves the stored rule for the given year into DstDate.
            dst.UpdateDstDate(2023);
            Assert.Equal(new DateTime(2023, 3, 26, 1, 0, 0), dst.DstDate);
        }
    }

    /// <summary>
    /// Keeps each traced exception so tests can count errors; warnings and info messages are
    /// dropped.
    /// </summary>
    internal class FakeTrace : ITraceManager
    {
        public List<Exception> Errors = new List<Exception>();
        public void TraceError(Exception exception, string title = "") { Errors.Add(exception); }
        public void TraceWarning(string message, string title = "") { }
        public void TraceInfo(string message, string title = "") { }
        public void Dispose() { }
    }

    /// <summary>
    /// Records single adds and batches and does nothing on commit or rollback. Every other member
    /// throws, so an unexpected repository call makes the test fail.
    /// </summary>
    internal class FakeEventsRepository : IEventsRepository
    {
        public List<Events> Added = new List<Events>();
        public List<List<AlternativeEvents>> Batches = new List<List<AlternativeEvents>>();

        public bool Add(Events item, bool ignorePrimaryKeyError = false) { Added.Add(item); return true; }
        /// <summary>
        /// Stores the list it was given as the batch, so tests read exactly what the service
        /// passed.
        /// </summary>
        public bool AddItems(List<AlternativeEvents> items) { Batches.Add(items); return true; }

        public IContext StoreContext { get { throw new NotImplementedException(); } }
        public bool AddItems(IEnumerable<Events> items) { throw new NotImplementedException(); }
        public void Remove(Events item) { throw new NotImplementedException(); }
        public bool Modify(Events item) { throw new NotImplementedException(); }
        public IEnumerable<Events> GetAll() { throw new NotImplementedException(); }
        public IEnumerable<Events> GetBySpec(ISpecification<Events> specification) { throw new NotImplementedException(); }
        public IEnumerable<Events> GetPagedElements<S>(int pageIndex, int pageCount, Expression<Func<Events, S>> orderByExpression, bool ascending) { throw new NotImplementedException(); }
        public IEnumerable<Events> GetFilteredElements(Expression<Func<Events, bool>> filter) { throw new NotImplementedException(); }
        public IEnumerable<Events> GetFilteredElements<S>(Expression<Func<Events, bool>> filter, int pageIndex, int pageCount, Expression<Func<Events, S>> orderByExpression, bool ascending) { throw new NotImplementedException(); }
        public void Commit() { }
        public void CommitAndRefreshChanges() { }
        public void RollbackChanges() { }
        public DateTime GetDeviceLastRead(string deviceId) { throw new NotImplementedException(); }
        public List<Events> GetEventsFromDate(string deviceId, DateTime fromDate) { throw new NotImplementedException(); }
        public List<Events> GetEventsFromDate(string deviceId, string variable, DateTime fromDate) { throw new NotImplementedException(); }
        public List<Events> GetWaveFormAvailableEvents() { throw new NotImplementedException(); }
        public List<Events> GetWaveFormAvailableEvents(string deviceId, DateTime Begin) { throw new NotImplementedException(); }
        public bool RemoveTMPItems() { throw new NotImplementedException(); }
    }
}
