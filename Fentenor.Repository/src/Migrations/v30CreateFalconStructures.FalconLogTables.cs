/*
 * Entity Framework code-first migration that creates four SQL tables in the dbo schema for Falcon
 * log records: heartbeats, operationals, pools and sidebands. Up declares every table with a
 * database-generated Guid RecordId as primary key, an integer ChannelNumber and a non-nullable
 * Guid LoggedTimeStamp column. Most event columns come in pairs: a non-nullable DateTime and a
 * string column with the same name plus Str. No foreign keys or indexes are declared, so the
 * tables do not depend on one another. Warning CS1591 (missing XML documentation on public
 * members) is suppressed for the whole file and restored after the namespace.
 */
#pragma warning disable 1591

namespace FenteNor.Repository.Migrations
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    public sealed partial class v30CreateFalconStructures : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// Each CreateTable call adds an operation to the migration, and the operations run in the
        /// order written. With no keys between the tables, reordering them would not change the
        /// resulting schema.
        /// </summary>
        public override void Up()
        {
            // Apart from the key and TimeStampStr, every column is non-nullable, so each heartbeat
            // row must hold a value for all counters, rates, calibration numbers and flags.
            // TimeStampStr has no maxLength, so it is created with no length limit and accepts
            // null.
            CreateTable(
                "dbo.FalconHeartbeats",
                c => new
                    {
                        RecordId = c.Guid(nullable: false, identity: true),
                        ChannelNumber = c.Int(nullable: false),
                        SidebandVersion = c.Int(nullable: false),
                        TimeStamp = c.DateTime(nullable: false),
                        TimeStampStr = c.String(),
                        DisplayId = c.Int(nullable: false),
                        GPSVelocity = c.Single(nullable: false),
                        AppliedVelocity = c.Single(nullable: false),
                        EffectiveSwath = c.Int(nullable: false),
                        AppliedFlowRate1 = c.Int(nullable: false),
                        AppliedFlowRate2 = c.Int(nullable: false),
                        Reserved1 = c.Int(nullable: false),
                        Reserved2 = c.Int(nullable: false),
                        AppliedCalibrationNumber1 = c.Int(nullable: false),
                        AppliedCalibrationNumber2 = c.Int(nullable: false),
                        RiseRule = c.Int(nullable: false),
                        AppliedFlowRate3 = c.Int(nullable: false),
                        AppliedFlowRate4 = c.Int(nullable: false),
                        AppliedCalibrationNumber3 = c.Int(nullable: false),
                        AppliedCalibrationNumber4 = c.Int(nullable: false),
                        Reserved4 = c.Int(nullable: false),
                        CalibrationSettingsReportNumber = c.Int(nullable: false),
                        SpecialFunctions = c.Int(nullable: false),
                        TankLevel = c.Int(nullable: false),
                        TestMode = c.Boolean(nullable: false),
                        LoggedTimeStamp = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.RecordId);
            
            // Every DateTime column here is non-nullable, so a row carries a value for all seven
            // event times, not only for events that occurred. MaxSpeedOverStr and MaxSpeedUnderStr
            // are capped at 256 characters. The other Str columns have no limit, so longer text
            // goes in only where no cap is set.
            CreateTable(
                "dbo.FalconOperationals",
                c => new
                    {
                        RecordId = c.Guid(nullable: false, identity: true),
                        ChannelNumber = c.Int(nullable: false),
                        SidebandVersion = c.Int(nullable: false),
                        DisplayBootFromMain = c.DateTime(nullable: false),
                        DisplayBootFromMainStr = c.String(),
                        MainPowerCycled = c.DateTime(nullable: false),
                        MainPowerCycledStr = c.String(),
                        LowFlowAlarm = c.DateTime(nullable: false),
                        LowFlowAlarmStr = c.String(),
                        DrySwitchActive = c.DateTime(nullable: false),
                        DrySwitchActiveStr = c.String(),
                        MaxSpeedOver = c.DateTime(nullable: false),
                        MaxSpeedOverStr = c.String(maxLength: 256),
                        MaxSpeedUnder = c.DateTime(nullable: false),
                        MaxSpeedUnderStr = c.String(maxLength: 256),
                        OpenOutputs = c.DateTime(nullable: false),
                        OpenOutputsStr = c.String(),
                        OutputRuleFlag = c.Boolean(nullable: false),
                        ProductControllerEvents1 = c.Int(nullable: false),
                        ProductControllerEvents2 = c.Int(nullable: false),
                        ProductControllerEvents3 = c.Int(nullable: false),
                        ProductControllerEvents4 = c.Int(nullable: false),
                        PumpingSystemEconomies = c.Int(nullable: false),
                        LoggedTimeStamp = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.RecordId);
            
            // Unlike the other tables, this one has PoolId and no SidebandVersion column. Its
            // three area and volume thresholds follow the same pairing of a non-nullable DateTime
            // with an unlimited nullable string.
            CreateTable(
                "dbo.FalconPools",
                c => new
                    {
                        RecordId = c.Guid(nullable: false, identity: true),
                        ChannelNumber = c.Int(nullable: false),
                        PoolId = c.Int(nullable: false),
                        PoolAreaMinimum = c.DateTime(nullable: false),
                        PoolAreaMinimumStr = c.String(),
                        PoolAreaCritical = c.DateTime(nullable: false),
                        PoolAreaCriticalStr = c.String(),
                        PoolVolumeMinimum = c.DateTime(nullable: false),
                        PoolVolumeMinimumStr = c.String(),
                        LoggedTimeStamp = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.RecordId);
            
            // LotCodeHardware is the only string here without a matching DateTime, and it is
            // capped at 256 characters. ForceUpgrade is a non-nullable bit, so each row states it
            // explicitly.
            CreateTable(
                "dbo.FalconSidebands",
                c => new
                    {
                        RecordId = c.Guid(nullable: false, identity: true),
                        ChannelNumber = c.Int(nullable: false),
                        SidebandVersion = c.Int(nullable: false),
                        HardwareError = c.DateTime(nullable: false),
                        HardwareErrorStr = c.String(),
                        ExternalError = c.DateTime(nullable: false),
                        ExternalErrorStr = c.String(),
                        IncorrectCAN = c.DateTime(nullable: false),
                        IncorrectCANStr = c.String(),
                        DeadStorageMedia = c.DateTime(nullable: false),
                        DeadStorageMediaStr = c.String(),
                        StorageMediaRemoved = c.DateTime(nullable: false),
                        StorageMediaRemovedStr = c.String(),
                        LoggingFrozen = c.DateTime(nullable: false),
                        LoggingFrozenStr = c.String(),
                        StorageMediaFull = c.DateTime(nullable: false),
                        StorageMediaFullStr = c.String(),
                        LotCodeHardware = c.String(maxLength: 256),
                        ForceUpgrade = c.Boolean(nullable: false),
                        LoggedTimeStamp = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.RecordId);
            
        }
        
        /// <summary>
        /// The body is empty, so migrating back below this version issues no schema operations and
        /// the four tables stay in place.
        /// </summary>
        public override void Down()
        {
        }
    }
}
#pragma warning restore 1591
