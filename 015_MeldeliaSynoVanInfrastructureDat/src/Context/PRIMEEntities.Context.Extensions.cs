namespace Meldelia.SynoVan.Infrastructure.Data.MainModule.Context
{
    using System;
    using System.Data;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using Meldelia.SynoVan.Domain.Core.Entities;

    /// <summary>
    /// ObjectContext helpers for self-tracking entities (called by PRIMEEntities).
    /// </summary>
    public static class SelfTrackingEntitiesContextExtensions
    {
        /// <summary>
        /// Keeps in the entity's OriginalValues the key of every entity it refers to, named
        /// "Relationship.Role.KeyMember", so the references are known once the context is gone.
        /// </summary>
        public static void StoreReferenceKeyValues(this ObjectContext context, IObjectWithChangeTracker entity)
        {
            if (entity == null)
                throw new ArgumentNullException("entity");
            RelationshipManager manager;
            if (!context.ObjectStateManager.TryGetRelationshipManager(entity, out manager))
                return;
            foreach (IRelatedEnd end in manager.GetAllRelatedEnds())
            {
                EntityReference reference = end as EntityReference;
                if (reference == null || reference.EntityKey == null || reference.EntityKey.EntityKeyValues == null)
                    continue;
                foreach (EntityKeyMember member in reference.EntityKey.EntityKeyValues)
                    entity.ChangeTracker.OriginalValues[end.RelationshipName + "." + end.TargetRoleName + "." + member.Key] = member.Value;
            }
        }
    }
}
