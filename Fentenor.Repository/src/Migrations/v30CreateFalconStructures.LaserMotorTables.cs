#pragma warning disable CS1591

namespace FenteNor.Repository.Migrations
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class v30CreateFalconStructures : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                "dbo.CalibrationLaser",
                c => new
                    {
                        PK = c.Guid(nullable: false),
                        RecordDate = c.DateTime(nullable: false),
                        TimeStampPLC = c.Double(nullable: false),
                        Temperature = c.Double(nullable: false),
                        HumidityPerc = c.Double(nullable: false),
                        StdDev = c.Double(nullable: false),
                        Offset = c.Double(nullable: false),
                        Samples = c.Int(nullable: false),
                        Version = c.Int(nullable: false),
                        Build = c.Int(nullable: false),
                        Valid = c.Boolean(nullable: false),
                        TimeoutMilliSec = c.Double(nullable: false),
                        TimeProfile = c.Double(nullable: false),
                        TimeGpsTime = c.Double(nullable: false),
                        AgcDelay = c.Double(nullable: false),
                        CountMethod = c.Int(nullable: false),
                        PlcStatus = c.Int(nullable: false),
                        LaserStatus = c.Byte(nullable: false),
                        ProcessingCount = c.Int(nullable: false),
                        RMeters = c.Double(nullable: false),
                        RAMeters = c.Double(nullable: false),
                        RPMeters = c.Double(nullable: false),
                        LeftRightSide = c.Int(nullable: false),
                        BoomNum = c.Int(nullable: false),
                        IsPort = c.Boolean(nullable: false),
                        MotorPortPWM = c.Double(nullable: false),
                        MotorPortRMeters = c.Double(nullable: false),
                        MotorPortPos = c.Double(nullable: false),
                        MotorPortReady = c.Boolean(nullable: false),
                        MotorPortAdCounts = c.Double(nullable: false),
                        MotorPortAdCountsRef = c.Double(nullable: false),
                        MotorPortStatus = c.Int(nullable: false),
                        MotorPortPosIndex = c.Int(nullable: false),
                        MotorStarPWM = c.Double(nullable: false),
                        MotorStarRMeters = c.Double(nullable: false),
                        MotorStarPos = c.Double(nullable: false),
                        MotorStarReady = c.Boolean(nullable: false),
                        MotorStarAdCounts = c.Double(nullable: false),
                        MotorStarAdCountsRef = c.Double(nullable: false),
                        MotorStarStatus = c.Int(nullable: false),
                        MotorStarPosIndex = c.Int(nullable: false),
                        HomeMeasurementPort = c.Double(nullable: false),
                        HomeMeasurementStar = c.Double(nullable: false),
                        BuildDateTime = c.DateTime(nullable: false),
                        AcquirePressLastTime = c.DateTime(nullable: false),
                        ID = c.Guid(nullable: false),
                        PMI_PK = c.Guid(nullable: false),
                        CreatedOn = c.DateTime(nullable: false),
                        CreatedBy = c.String(maxLength: 256),
                        ModifiedOn = c.DateTime(nullable: false),
                        ModifiedBy = c.String(maxLength: 256),
                    })
                .PrimaryKey(t => t.PK)
                .Index(t => t.ID)
                .Index(t => t.PMI_PK);
            
            CreateTable(
                "dbo.LaserCount",
                c => new
                    {
                        PK = c.Guid(nullable: false),
                        RecordDate = c.DateTime(nullable: false),
                        TimeStampPLC = c.Double(nullable: false),
                        StdDev = c.Double(nullable: false),
                        Count = c.Int(nullable: false),
                        PlcStatus = c.Int(nullable: false),
                        ID = c.Guid(nullable: false),
                        PMI_PK = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.PK)
                .Index(t => t.ID)
                .Index(t => t.PMI_PK);
            
            CreateTable(
                "dbo.PortStarMotor",
                c => new
                    {
                        PK = c.Guid(nullable: false),
                        RecordDate = c.DateTime(nullable: false),
                        TimeStampPLC = c.Double(nullable: false),
                        Voltage = c.Double(nullable: false),
                        AD_Counts = c.Double(nullable: false),
                        CommErrCount = c.Int(nullable: false),
                        RodMeters = c.Double(nullable: false),
                        MotorPosPercent = c.Double(nullable: false),
                        HomingSeqCount = c.Int(nullable: false),
                        Ready = c.Boolean(nullable: false),
                        PlcStatus = c.Int(nullable: false),
                        AD_Counts_Ref = c.Double(nullable: false),
                        PosIndex = c.Int(nullable: false),
                        ID = c.Guid(nullable: false),
                        PMI_PK = c.Guid(nullable: false),
                    })
                .PrimaryKey(t => t.PK)
                .Index(t => t.ID)
                .Index(t => t.PMI_PK);
            
            AddColumn("dbo.PosMV", "PMI_PK", c => c.Guid(nullable: false, defaultValue: new Guid("00000000-0000-0000-0000-000000000000")));
            CreateIndex("dbo.PosMV", "PMI_PK");
        }
        
        public override void Down()
        {
            DropIndex("dbo.PortStarMotor", new[] { "PMI_PK" });
            DropIndex("dbo.PortStarMotor", new[] { "ID" });
            DropIndex("dbo.LaserCount", new[] { "PMI_PK" });
            DropIndex("dbo.LaserCount", new[] { "ID" });
            DropIndex("dbo.CalibrationLaser", new[] { "PMI_PK" });
            DropIndex("dbo.CalibrationLaser", new[] { "ID" });
            DropIndex("dbo.PosMV", new[] { "PMI_PK" });
            DropColumn("dbo.PosMV", "PMI_PK");
            DropTable("dbo.PortStarMotor");
            DropTable("dbo.LaserCount");
            DropTable("dbo.CalibrationLaser");
        }
    }
}
