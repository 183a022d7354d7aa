/*
 * Migration configurations for the two contexts: both apply schema changes automatically and allow
 * those changes to drop data. The main configuration can also seed fixed reference rows and a
 * preset assignment hierarchy. Whether it seeds is fixed at construction, so callers choose the
 * seeding constructor only for a freshly created database. The preset builder is public so
 * initialization code can also insert that hierarchy into an existing database, checking first so
 * that it is added only once.
 */
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity.Migrations;
using System.Data.Entity;

namespace FenteNor.Repository.Migrations
{
    public class Configuration : DbMigrationsConfiguration<FentenorDataContext>
    {
        /// <summary>
        /// Defaults to false, so the parameterless constructor yields a configuration whose Seed
        /// adds nothing.
        /// </summary>
        private bool _createSeedData;

        public Configuration()
        {
            AutomaticMigrationsEnabled = true;
            // Lets automatic migrations apply model changes that drop columns or tables, losing
            // their data, instead of failing.
            AutomaticMigrationDataLossAllowed = true;
        }

        /// <summary>
        /// Pass true only when the database did not exist before migration; Seed uses plain Add
        /// with fixed keys and does not skip rows already present.
        /// </summary>
        public Configuration(bool createSeedData)
        {
            _createSeedData = createSeedData;
            AutomaticMigrationsEnabled = true;
            AutomaticMigrationDataLossAllowed = true;
        }

        /// <summary>
        /// Entity Framework calls this after the migrator applies pending migrations during Update.
        /// </summary>
        protected override void Seed(FentenorDataContext context)
        {
            if (_createSeedData)
            {
                // Keys are set explicitly rather than generated, so every seeded database holds
                // the same Ids.
                context.Companies.Add(new Company() { Id = new Guid("25991269-35da-4453-979f-d4b3d06c989f"), Name = "Fentenor", LastModifiedBy = "DB Seed", CreatedBy = "DB Seed" });

                context.UnitTypes.Add(new UnitType() { Id = 1, TypeName = "G4", CreatedBy = "DB Seed" });
                context.UnitTypes.Add(new UnitType() { Id = 2, TypeName = "Falcon", CreatedBy = "DB Seed" });

                // Unlock type Ids run from 1 to 23 with no gaps.
                context.UnlockTypes.Add(new UnlockType() { Id = 1, TypeName = "Fentenor Cloud", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 2, TypeName = "Ag Display", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 3, TypeName = "AgLaser", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 4, TypeName = "AIMMS", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 5, TypeName = "Auto Dispersal", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 6, TypeName = "Offline Background Map", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 7, TypeName = "DAAM", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 8, TypeName = "Legacy HQ", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 9, TypeName = "MircoRPM Logger", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 10, TypeName = "Prescription Map", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 11, TypeName = "Transland Meterate", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 12, TypeName = "VR FDG Controller", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 13, TypeName = "IntelliFlow Dry", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 14, TypeName = "IntelliFlow Dual Control", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 15, TypeName = "IntelliFlow Liquid", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 16, TypeName = "Falcon", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 17, TypeName = "Falcon Pro", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 18, TypeName = "Capstan Flow Controller", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 19, TypeName = "Reabe Gate Controller", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 20, TypeName = "DynaNav Controller", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 21, TypeName = "Air Repair Gate", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 22, TypeName = "Fentenor AIMMS", CreatedBy = "DB Seed" });
                context.UnlockTypes.Add(new UnlockType() { Id = 23, TypeName = "Partial Boom", CreatedBy = "DB Seed" });

                // Passes false so the preset rows are committed by the single SaveChanges below,
                // together with the reference rows.
                CreatePresetAssigmentData(context, false);

                context.SaveChanges();
            }
        }

        /// <summary>
        /// Builds a three-level graph, one assignment holding one task holding one application, and
        /// queues it on the context; with saveData false the caller must call SaveChanges.
        /// </summary>
        public void CreatePresetAssigmentData(FentenorDataContext context, bool saveData)
        {
            Guid assignmentDataId = new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0");

            // The Any check runs as a database query, so it sees rows already saved, for example
            // by an earlier Seed, but not entities that were only added to this context.
            if (!context.AssignmentDatas.Any(x => x.Id.Equals(assignmentDataId)))
            {
                AssignmentData assignmentData = new AssignmentData()
                {
                    Id = assignmentDataId,
                    Name = "Preset",
                    OnCloud = true,
                    LastModifiedBy = "DB Seed",
                    CreatedBy = "DB Seed"
                };

                ApplicationData applicationData1 = new ApplicationData()
                {
                    Id = new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d2"),
                    Name = "Preset",
                    LogList = new List<LogData>(),
                    LastModifiedBy = "DB Seed",
                    CreatedBy = "DB Seed"
                };
                TaskData task = new TaskData()
                {
                    Id = new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d1"),
                    Name = "Preset",
                    LastModifiedBy = "DB Seed",
                    CreatedBy = "DB Seed"
                };

                task.ApplicationList.Add(applicationData1);

                assignmentData.TaskList.Add(task);

                // Adding only the root is enough: Entity Framework also marks the task and
                // application reachable through TaskList and ApplicationList as added.
                context.AssignmentDatas.Add(assignmentData);

                if (saveData)
                {
                    context.SaveChanges();
                }
            }
        }
    }

    /// <summary>
    /// Configuration for the log queue context; it does not override Seed, so migrating it adds no
    /// data.
    /// </summary>
    public class LogDataQueueConfiguration : DbMigrationsConfiguration<LogDataQueueContext>
    {
        public LogDataQueueConfiguration()
        {
            AutomaticMigrationsEnabled = true;
            AutomaticMigrationDataLossAllowed = true;
        }
    }
}
