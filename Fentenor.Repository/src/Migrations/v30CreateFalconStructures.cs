namespace FenteNor.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class v30CreateFalconStructures : DbMigration
    {
        /// <summary>
        /// No Guid key created here has an identity or a default value, so every insert must supply
        /// its own Id. A second row left at Guid.Empty breaks the primary key. Deleting an
        /// assignment cascades through tasks, application data and logs to every per-log table
        /// below.
        /// </summary>
        public override void Up()
        {
            // Each per-log table has the same shape: a Guid key, a DataIndex with its own named
            // index, and a cascading LogDataId key, so its rows are deleted together with their
            // log.
            CreateTable(
                "dbo.AgLaserLogDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        LaserStatus = c.Single(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "AgLaserLogData_DataIndex")
                .Index(t => t.LogDataId);
            
            // TaskDataId and AryData_AssignmentDataId get no foreign key here. The only cascade
            // into LogDatas runs through ApplicationDataId. Cascading keys on the other two would
            // give SQL Server multiple cascade paths, which it rejects.
            CreateTable(
                "dbo.LogDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        CreateDateTime = c.DateTime(nullable: false),
                        SwathIndex = c.Int(nullable: false),
                        AgMix = c.Int(nullable: false),
                        FlowState = c.Boolean(nullable: false),
                        ApplicationDataId = c.Guid(nullable: false),
                        TaskDataId = c.Guid(nullable: false),
                        AryData_AssignmentDataId = c.Guid(nullable: false),
                        DateTime = c.DateTime(nullable: false),
                        LogFile = c.String(maxLength: 256),
                        DbLogDateTime = c.DateTime(nullable: false),
                        DbLogFile = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ApplicationDatas", t => t.ApplicationDataId, cascadeDelete: true)
                .Index(t => t.ApplicationDataId);
            
            // RequestFilePathName allows 1024 characters, the other path columns allow 256, and
            // Description has no limit. A longer value fails on save.
            CreateTable(
                "dbo.ApplicationDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        LogFilePathName = c.String(maxLength: 256),
                        RequestFilePathName = c.String(maxLength: 1024),
                        Description = c.String(),
                        TaskDataId = c.Guid(nullable: false),
                        RequestSaveDateTime = c.DateTime(nullable: false),
                        RequestSaveFilePath = c.String(maxLength: 256),
                        LogSaveDateTime = c.DateTime(nullable: false),
                        LogSaveFilePath = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.TaskDatas", t => t.TaskDataId, cascadeDelete: true)
                .Index(t => t.TaskDataId);
            
            // These profiles hang off ApplicationDatas, not LogDatas, so they are removed with the
            // application data rather than with a single log.
            CreateTable(
                "dbo.ApplicationDataProfiles",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Code = c.Int(nullable: false),
                        Value = c.String(),
                        ApplicationDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.ApplicationDatas", t => t.ApplicationDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "ApplicationData_DataIndex")
                .Index(t => t.ApplicationDataId);
            
            // Task rows cascade from assignments, and each task's application data and logs are
            // deleted along with it.
            CreateTable(
                "dbo.TaskDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        CreateDateTime = c.DateTime(nullable: false),
                        CreateStaffId = c.String(),
                        ArchivedDateTime = c.DateTime(nullable: false),
                        ArchivedStaffId = c.String(),
                        FarmName = c.String(maxLength: 256),
                        AssignmentDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AssignmentDatas", t => t.AssignmentDataId, cascadeDelete: true)
                .Index(t => t.AssignmentDataId);
            
            // AssignmentDatas is the root of the cascade chain and references no other table.
            // JobId is indexed but not unique, so several assignments may share one job.
            CreateTable(
                "dbo.AssignmentDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        CreateDateTime = c.DateTime(nullable: false),
                        CreateStaffId = c.String(),
                        DownloadDateTime = c.DateTime(nullable: false),
                        DownloadStaffId = c.String(),
                        FarmName = c.String(maxLength: 256),
                        JobId = c.Guid(nullable: false),
                        TimeZone = c.String(),
                        DataSynced = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.JobId, name: "IDX_AssignmentData_JobId");
            
            // BoomPressure and TimeStamp are single-precision floats with about seven significant
            // digits. Above 16,777,216, not every whole TimeStamp value can be stored exactly.
            CreateTable(
                "dbo.BoomPressureDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        BoomPressure = c.Single(nullable: false),
                        TimeStamp = c.Single(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "BoomPressureData_DataIndex")
                .Index(t => t.LogDataId);
            
            // WindSpeed, CrossWindSpeed, CrossWindDirection and SwathStatus map to byte, so only
            // values from 0 to 255 can be stored.
            CreateTable(
                "dbo.DryFlowDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Flow1 = c.Int(nullable: false),
                        Flow2 = c.Int(nullable: false),
                        Flow3 = c.Int(nullable: false),
                        WindSpeed = c.Byte(nullable: false),
                        CrossWindSpeed = c.Byte(nullable: false),
                        PressureSetPoint = c.Int(nullable: false),
                        CrossWindDirection = c.Byte(nullable: false),
                        TimeSlot = c.Int(nullable: false),
                        RowNumber = c.Int(nullable: false),
                        SwathStatus = c.Byte(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "DryFlowData_DataIndex")
                .Index(t => t.LogDataId);
            
            CreateTable(
                "dbo.FlowAppliedDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Area = c.Single(nullable: false),
                        FlowApplied = c.Single(nullable: false),
                        FlowRate = c.Int(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "FlowAppliedData_DataIndex")
                .Index(t => t.LogDataId);
            
            CreateTable(
                "dbo.FlowTargetDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Area = c.Int(nullable: false),
                        Speed = c.Single(nullable: false),
                        FlowPerAre = c.Single(nullable: false),
                        TargetTotalFlow = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "FlowTargetData_DataIndex")
                .Index(t => t.LogDataId);
            
            // Coordinates and dilution values are doubles, but Speed is a byte and cannot hold a
            // value above 255.
            CreateTable(
                "dbo.GPSDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DateTime = c.DateTime(nullable: false),
                        Latitude = c.Double(nullable: false),
                        Longitude = c.Double(nullable: false),
                        Elevation = c.Double(nullable: false),
                        GPSDateTime = c.DateTime(nullable: false),
                        Heading = c.Int(nullable: false),
                        Pitch = c.Int(nullable: false),
                        Roll = c.Int(nullable: false),
                        Speed = c.Byte(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        FixedFlag = c.Boolean(nullable: false),
                        PdopValue = c.Double(nullable: false),
                        HdopValue = c.Double(nullable: false),
                        VdopValue = c.Double(nullable: false),
                        TdopValue = c.Double(nullable: false),
                        SatelliteNumbers = c.Int(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                        CreateDateTime = c.DateTime(nullable: false),
                        TransformText = c.String(maxLength: 256),
                        ModifyDateTime = c.DateTime(nullable: false),
                        ModifyValue = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "GPSData_DataIndex")
                .Index(t => t.LogDataId);
            
            CreateTable(
                "dbo.GPSStatusDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Rate = c.Single(nullable: false),
                        NumSatellites = c.Byte(nullable: false),
                        HeightFlag = c.Int(nullable: false),
                        CrossTrackDeviceOn = c.Byte(nullable: false),
                        FlowOn = c.Byte(nullable: false),
                        FlowError = c.Byte(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "GPSStatusData_DataIndex")
                .Index(t => t.LogDataId);
            
            CreateTable(
                "dbo.LogSettingProfiles",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        SwathWidth = c.Int(nullable: false),
                        ProductLibrarySBC = c.Boolean(nullable: false),
                        ProductName = c.String(),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "LogSettingProfile_DataIndex")
                .Index(t => t.LogDataId);
            
            CreateTable(
                "dbo.SwathDatas",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        SwathIndex = c.Int(nullable: false),
                        OverLapPercentage = c.Single(nullable: false),
                        LogDataId = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.LogDatas", t => t.LogDataId, cascadeDelete: true)
                .Index(t => t.DataIndex, name: "SwathData_DataIndex")
                .Index(t => t.LogDataId);
            
            // AircraftID and AssignmentID have no foreign key or index. No check here ties them to
            // existing rows, and lookups by them scan the table.
            CreateTable(
                "dbo.AircraftAssignments",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        AircraftID = c.Guid(nullable: false),
                        AssignmentID = c.Guid(nullable: false),
                        Active = c.Boolean(nullable: false),
                        CreateDateTime = c.DateTime(nullable: false),
                        CreateStaffId = c.String(maxLength: 256),
                        ModifyDateTime = c.DateTime(nullable: false),
                        ModifyStaffId = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            // This table and LogTransformStatus below stand alone. They are keyed only by Id, with
            // no foreign keys or secondary indexes.
            CreateTable(
                "dbo.DynamicListObjects",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        ListName = c.String(),
                        CreateDateTime = c.DateTime(nullable: false),
                        CreateStaffId = c.String(maxLength: 256),
                        ModifyDateTime = c.DateTime(nullable: false),
                        ModifyStaffId = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.LogTransformStatus",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Name = c.String(),
                        CreateDateTime = c.DateTime(nullable: false),
                        CreateStaffId = c.String(maxLength: 256),
                        ModifyDateTime = c.DateTime(nullable: false),
                        ModifyStaffId = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            // This table lives in the __stub schema instead of dbo. Its id is generated by the
            // database, unlike the Guid keys elsewhere, and every other column accepts null.
            CreateTable(
                "__stub.__stub_query_data",
                c => new
                    {
                        id = c.Int(nullable: false, identity: true),
                        Staff_Id = c.Long(),
                        Date_Id = c.Long(),
                        Location_Id = c.Long(),
                        Rate = c.Double(),
                        Number = c.Double(),
                        Item_Value = c.Double(),
                        Staff_Employee = c.String(),
                        Staff_Department = c.String(),
                        Date_Year = c.String(),
                        Date_Period = c.DateTime(),
                        Item_Date = c.DateTime(),
                        Cost_Component_Date = c.DateTime(),
                        Location_Longitude = c.Guid(),
                        Location_Latitude = c.Guid(),
                        Location_Key = c.Guid(),
                    })
                .PrimaryKey(t => t.id);
            
            // SetupTypeId and AircraftId are not foreign keys, and JsonValue has no length limit.
            CreateTable(
                "dbo.SetupProfiles",
                c => new
                    {
                        Id = c.Guid(nullable: false),
                        Name = c.String(maxLength: 256),
                        SetupTypeId = c.Guid(nullable: false),
                        DataIndex = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        JsonValue = c.String(),
                        AircraftId = c.Guid(nullable: false),
                        CreateDateTime = c.DateTime(nullable: false),
                        CreateStaffId = c.String(maxLength: 256),
                        ModifyDateTime = c.DateTime(nullable: false),
                        ModifyStaffId = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.Id);
            
            // UnitAircraftLogs is altered, not created, so it must already exist. Adding a
            // non-nullable int column gives existing rows the value 0.
            AddColumn("dbo.UnitAircraftLogs", "TransformState", c => c.Int(nullable: false));
            // Any values held in AircraftRoute are lost when this runs, and this migration keeps
            // no copy of them.
            DropColumn("dbo.UnitAircraftLogs", "AircraftRoute");
        }
    }
}
