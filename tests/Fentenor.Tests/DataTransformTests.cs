/*
 * Round-trips field data through Fentenor's converters. GPS points exported by LogDataTransform
 * into a binary log must be read back by DecoderClass with the same positions, speed, track and
 * spray flags. A control-type profile must show up in the log as one type-46 record holding the
 * controller's name. Job file text given to JobTransformClass must become an assignment with its
 * polygons, rates and patterns, and a malformed coordinate must throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Fentenor.DataTransformManager;
using Fentenor.Enums;
using Fentenor.LogFileDecoder;
using Fentenor.Model;
using Xunit;

namespace Fentenor.Tests
{
    public class DataTransformTests
    {
        [Fact]
        public void ExportedLogIsReadBackWithItsPositionsAndSprayFlags()
        {
            var start = new DateTime(2024, 5, 14, 10, 16, 20);
            var gps = new List<GPSData>();
            // Seven points 200 ms apart; Applying is true only for i = 2, 3 and 4, so the flags
            // switch on and back off inside the run and both changes are checked.
            for (int i = 0; i < 7; i++)
            {
                gps.Add(new GPSData
                {
                    DataIndex = i + 1,
                    StatusDate = start.AddMilliseconds(200 * i),
                    Latitude = 49.25 + i * 0.0005,
                    Longitude = -123.5 - i * 0.0005,
                    Altitude = 120,
                    Speed = 55.5 + i,
                    Track = Math.PI / 4,
                    Applying = i >= 2 && i <= 4
                });
            }

            // A fresh GUID-named temp folder per run keeps repeated or parallel runs from sharing
            // files.
            string folder = Path.Combine(Path.GetTempPath(), "fentenor-log-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            var transform = new LogDataTransform(folder);
            transform.SetJobInfo("FIELD7.job", 2, 1);
            // Every list but the GPS points is empty, so the log holds no other data records to
            // decode.
            transform.SetDataObjects(new List<AgLaserLogData>(), new List<FlowAppliedData>(), new List<BoomPressureData>(), new List<DryFlowData>(), gps,
                new List<GPSStatusData>(), new List<LogSettingProfile>(), new List<SwathData>(), new List<FlowTargetData>());
            transform.SetLogFileHeaderSection("FIELD7");

            Assert.True(transform.ExportDataToLogFormat(folder, "FIELD7.log"));
            // The export must both return true and leave no LogDataConversion_Error.txt in the
            // folder.
            Assert.False(File.Exists(Path.Combine(folder, "LogDataConversion_Error.txt")));

            // The decoder takes the raw bytes of the log, not its path.
            var found = DecoderClass.GetLatLongFromLogFile("job", "log", File.ReadAllBytes(Path.Combine(folder, "FIELD7.log")));
            // The folder is removed before the assertions, so a failing assertion leaves no temp
            // files behind.
            Directory.Delete(folder, true);

            Assert.Equal(gps.Count, found.Count);
            for (int i = 0; i < gps.Count; i++)
            {
                // Latitude and longitude must match exactly, while speed is compared as a float
                // and track only to 3 decimal places.
                Assert.Equal(gps[i].Latitude, found[i].Lat);
                Assert.Equal(gps[i].Longitude, found[i].Lng);
                Assert.Equal((float)gps[i].Speed, found[i].Speed);
                Assert.Equal(45.0, found[i].Track, 3);
                Assert.Equal(gps[i].Applying, found[i].SprayOn);
            }
        }

        /// <summary>
        /// Both liquid IntelliFlow controllers are expected to write the same name, IF2WET CONTRL.
        /// </summary>
        [Theory]
        [InlineData(E_FlowController.IntelliFlowLiquid, "IF2WET CONTRL")]
        [InlineData(E_FlowController.IntelliFlowLiquidDual, "IF2WET CONTRL")]
        [InlineData(E_FlowController.IntelliFlowDry, "IF2DRY CONTRL")]
        [InlineData(E_FlowController.Meterate, "TRANSLAND CONTRL")]
        [InlineData(E_FlowController.LegacyIntelliFlow, "IF CONTRL")]
        [InlineData(E_FlowController.ElectricGate, "TLEG")]
        public void ExportedLogNamesTheLoggedController(E_FlowController connected, string record)
        {
            // The profile SaveControlTypeDoAction queues for the connected controller.
            var controlType = new LogSettingProfile { DataIndex = 0, ProfileType = E_LogSettingProfileType.ControlType, SerializedData = connected.ToName().ToBinaryString() };
            // One GPS point is given alongside the profile.
            var gps = new List<GPSData> { new GPSData { DataIndex = 1, StatusDate = new DateTime(2024, 5, 14, 10, 16, 20), Latitude = 49.25, Longitude = -123.5 } };

            string folder = Path.Combine(Path.GetTempPath(), "fentenor-log-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            var transform = new LogDataTransform(folder);
            transform.SetJobInfo("FIELD7.job", 2, 1);
            transform.SetDataObjects(new List<AgLaserLogData>(), new List<FlowAppliedData>(), new List<BoomPressureData>(), new List<DryFlowData>(), gps,
                new List<GPSStatusData>(), new List<LogSettingProfile> { controlType }, new List<SwathData>(), new List<FlowTargetData>());
            transform.SetLogFileHeaderSection("FIELD7");
            Assert.True(transform.ExportDataToLogFormat(folder, "FIELD7.log"));
            byte[] bytes = File.ReadAllBytes(Path.Combine(folder, "FIELD7.log"));
            Directory.Delete(folder, true);

            // Type 46, length 25: the 4-byte header, then the name in 21 bytes.
            int at = Enumerable.Range(0, bytes.Length - 24).Single(i => bytes[i] == 0xA5 && bytes[i + 1] == 25 && bytes[i + 2] == 46);
            // TrimEnd drops the zero padding, e.g. TLEG fills 4 of the 21 bytes and leaves 17
            // zeros.
            Assert.Equal(record, System.Text.Encoding.ASCII.GetString(bytes, at + 4, 21).TrimEnd('\0'));
        }

        /// <summary>
        /// Lines are joined with CRLF, and each job gets a new Id; the assignment name is expected
        /// to be the job name without .job.
        /// </summary>
        static Job JobOf(params string[] lines) => new Job { Id = Guid.NewGuid(), JobName = "FIELD7.job", JobData = string.Join("\r\n", lines) };

        [Fact]
        public void JobFileTextImportsItsPolygonsAndPattern()
        {
            // One inclusion polygon (rate 5), one exclusion polygon and one back-to-back pattern
            // with an A and a B point.
            var job = JobOf(
                "10 us gal / acre",
                ".pol North",
                "inc 5",
                "49.0000 -100.0000",
                "49.0000 -99.9900",
                "49.0100 -99.9900",
                "49.0100 -100.0000",
                ".pol Pond",
                "exc",
                "49.0040 -99.9960",
                "49.0040 -99.9940",
                "49.0060 -99.9940",
                "49.0060 -99.9960",
                ".pat 1",
                "back_to_back",
                "right",
                "swidth 60",
                "a 49.0000 -100.0000",
                "b 49.0100 -100.0000");

            var assignment = JobTransformClass.CreateAssignmentDataFromJobDataFile(job);

            Assert.Equal("FIELD7", assignment.Name);
            var app = assignment.TaskList.Single().ApplicationList.Single();
            Assert.Equal(new[] { "North", "Pond" }, app.PolygonList.Select(p => p.Name));
            Assert.Equal(E_PolygonType.Inclusion, app.PolygonList[0].PolygonType);
            // The metric rate is expected as 5 divided by 0.10690663667123705, about 46.77, to 6
            // decimal places.
            Assert.Equal(5 / 0.10690663667123705, app.PolygonList[0].InPolyLiquidRateMetric, 6);
            Assert.Equal(E_PolygonType.Exclusion, app.PolygonList[1].PolygonType);
            // Five points are expected, one more than the four listed under North.
            Assert.Equal(5, app.PolygonList[0].PolygonPoints.Count);

            var pattern = app.TmpSwathingList.Single();
            Assert.Equal(E_PatternType.BacktoBack, pattern.CurrentPattern);
            Assert.Equal(E_PatternDirection.Right, pattern.CurrentPatternDirection);
            // The swath width is expected as 60 / 3.280839895, about 18.288, to 6 decimal places.
            Assert.Equal(60 / 3.280839895, pattern.SwathWidth.Value, 6);
            // The a and b lines each give one marker.
            Assert.Equal(2, pattern.SwathMarkers.Count);
        }

        [Fact]
        public void JobFileTextImportsTwoMultiPatternsWithTheirMarkers()
        {
            // Two multi-back-to-back patterns, each with one AB line and one field; they differ
            // only in their A and B points.
            var job = JobOf(
                ".pat 1", "multi-back-to-back", "ablines 1", "tfields 1", "right", "swidth 60",
                "a 49.0000 -100.0000",
                "b 49.0100 -100.0000",
                ".pat 2", "multi-back-to-back", "ablines 1", "tfields 1", "right", "swidth 60",
                "a 49.0200 -100.0000",
                "b 49.0300 -100.0000");

            var patterns = JobTransformClass.CreateAssignmentDataFromJobDataFile(job).TaskList.Single().ApplicationList.Single().TmpSwathingList;

            Assert.Equal(2, patterns.Count);
            // Each pattern keeps its own two markers in its first field list instead of sharing
            // them.
            Assert.All(patterns, p => Assert.Equal(2, p.FieldSwathMarkers[0].Count));
        }

        [Fact]
        public void JobFileTextWithABadCoordinateIsRejected()
        {
            // 49.00x0 is not a number, so the import must throw a FormatException instead of
            // skipping the point.
            var job = JobOf(
                ".pol North",
                "inc",
                "49.0000 -100.0000",
                "49.00x0 -99.9900",
                "49.0100 -99.9900");

            Assert.Throws<FormatException>(() => JobTransformClass.CreateAssignmentDataFromJobDataFile(job));
        }
    }
}
