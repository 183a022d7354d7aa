/*
 * Reverses an Entity Framework 6 schema migration and supplies the metadata the migrations runner
 * uses to identify it and compare models. Down undoes the schema in dependency order: it restores
 * a removed column, drops foreign keys, then indexes, then an added column, and finally the tables
 * themselves.
 */
namespace FenteNor.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    public sealed partial class v30CreateFalconStructures : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Looks up resources associated with this type; they hold the serialized target model that
        /// Target reads.
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(v30CreateFalconStructures));
        
        /// <summary>
        /// The runner stores this Id in its history table and orders migrations by it, so changing
        /// the string makes the migration look new to existing databases.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202103090203576_v3.0 Create Falcon Structures"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            // The model snapshot returned here is what the runner compares against to detect
            // pending model changes.
            get { return Resources.GetString("Target"); }
        }
        
        public override void Down()
        {
            // The route column is restored first; it is a plain nullable string column with no
            // link to the tables dropped below.
            AddColumn("dbo.UnitAircraftLogs", "AircraftRoute", c => c.String());
            // Foreign keys go first because the database refuses to drop a table that a constraint
            // still references. For example, LogDatas can only be dropped once every child table's
            // LogDataId key to it is gone.
            DropForeignKey("dbo.SwathDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.LogSettingProfiles", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.GPSStatusDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.GPSDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.FlowTargetDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.FlowAppliedDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.DryFlowDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.BoomPressureDatas", "LogDataId", "dbo.LogDatas");
            DropForeignKey("dbo.TaskDatas", "AssignmentDataId", "dbo.AssignmentDatas");
            DropForeignKey("dbo.ApplicationDatas", "TaskDataId", "dbo.TaskDatas");
            DropForeignKey("dbo.LogDatas", "ApplicationDataId", "dbo.ApplicationDatas");
            DropForeignKey("dbo.ApplicationDataProfiles", "ApplicationDataId", "dbo.ApplicationDatas");
            DropForeignKey("dbo.AgLaserLogDatas", "LogDataId", "dbo.LogDatas");
            // Each child table loses both its foreign key column index and its named data index
            // before the table itself is dropped.
            DropIndex("dbo.SwathDatas", new[] { "LogDataId" });
            DropIndex("dbo.SwathDatas", "SwathData_DataIndex");
            DropIndex("dbo.LogSettingProfiles", new[] { "LogDataId" });
            DropIndex("dbo.LogSettingProfiles", "LogSettingProfile_DataIndex");
            DropIndex("dbo.GPSStatusDatas", new[] { "LogDataId" });
            DropIndex("dbo.GPSStatusDatas", "GPSStatusData_DataIndex");
            DropIndex("dbo.GPSDatas", new[] { "LogDataId" });
            DropIndex("dbo.GPSDatas", "GPSData_DataIndex");
            DropIndex("dbo.FlowTargetDatas", new[] { "LogDataId" });
            DropIndex("dbo.FlowTargetDatas", "FlowTargetData_DataIndex");
            DropIndex("dbo.FlowAppliedDatas", new[] { "LogDataId" });
            DropIndex("dbo.FlowAppliedDatas", "FlowAppliedData_DataIndex");
            DropIndex("dbo.DryFlowDatas", new[] { "LogDataId" });
            DropIndex("dbo.DryFlowDatas", "DryFlowData_DataIndex");
            DropIndex("dbo.BoomPressureDatas", new[] { "LogDataId" });
            DropIndex("dbo.BoomPressureDatas", "BoomPressureData_DataIndex");
            DropIndex("dbo.AssignmentDatas", "IDX_AssignmentData_JobId");
            DropIndex("dbo.TaskDatas", new[] { "AssignmentDataId" });
            DropIndex("dbo.ApplicationDataProfiles", new[] { "ApplicationDataId" });
            DropIndex("dbo.ApplicationDataProfiles", "ApplicationData_DataIndex");
            DropIndex("dbo.ApplicationDatas", new[] { "TaskDataId" });
            DropIndex("dbo.LogDatas", new[] { "ApplicationDataId" });
            DropIndex("dbo.AgLaserLogDatas", new[] { "LogDataId" });
            DropIndex("dbo.AgLaserLogDatas", "AgLaserLogData_DataIndex");
            // Only the TransformState column is removed here; the UnitAircraftLogs table itself
            // stays.
            DropColumn("dbo.UnitAircraftLogs", "TransformState");
            // With every foreign key already dropped, the order of these table drops is no longer
            // limited by constraints between them.
            DropTable("dbo.SetupProfiles");
            DropTable("__stub.__stub_query_data");
            DropTable("dbo.LogTransformStatus");
            DropTable("dbo.DynamicListObjects");
            DropTable("dbo.AircraftAssignments");
            DropTable("dbo.SwathDatas");
            DropTable("dbo.LogSettingProfiles");
            DropTable("dbo.GPSStatusDatas");
            DropTable("dbo.GPSDatas");
            DropTable("dbo.FlowTargetDatas");
            DropTable("dbo.FlowAppliedDatas");
            DropTable("dbo.DryFlowDatas");
            DropTable("dbo.BoomPressureDatas");
            DropTable("dbo.AssignmentDatas");
            DropTable("dbo.TaskDatas");
            DropTable("dbo.ApplicationDataProfiles");
            DropTable("dbo.ApplicationDatas");
            DropTable("dbo.LogDatas");
            DropTable("dbo.AgLaserLogDatas");
        }
    }
}
