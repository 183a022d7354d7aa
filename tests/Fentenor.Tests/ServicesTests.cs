/*
 * Service-level tests run over one shared Unity container. Incoming bytes are appended to the RX
 * file, and the resulting service events are caught through Prism subscriptions. Outgoing bytes
 * are read back from the TX file, starting at its length before the call. Build has to run before
 * any FTDI service is resolved, because it creates both files and points the environment variables
 * at them. Other tests call DataTransformService, logging, MainControlService and
 * FalconDataService directly, some of them on objects made with GetUninitializedObject so that no
 * constructor runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.FTDI;
using Fentenor.Plugin.Infrastructure.Interfaces;
using Fentenor.Plugin.Infrastructure.Services;
using Fentenor.Units;
using Prism.Events;
using Unity;
using Xunit;

namespace Fentenor.Tests
{
    /// <summary>
    /// The 014 services as the shell's Bootstrapper builds them (Unity: LoggingService, FTDIFunctions,
    /// CANMessageService, DataTransformService), with the FTD2XX_NET stand-in as the FT900 bridge.
    /// The stand-in's RX/TX files are named once per process, so one container serves every test here.
    /// </summary>
    public class ServicesTests
    {
        /// <summary>
        /// Static initializers run in textual order, so Folder, RxFile and TxFile are set before
        /// Container calls Build.
        /// </summary>
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "fentenor-services-" + Guid.NewGuid());
        private static readonly string RxFile = Path.Combine(Folder, "rx.bin");
        private static readonly string TxFile = Path.Combine(Folder, "tx.bin");

        // A lightbar firmware report (7 bytes), a frame whose end byte is wrong, an IF3 heartbeat (4 bytes).
        private static readonly byte[] RxFrames =
            Frame(E_CANModuleID.Lightbar, (int)E_CANTypeFromLightbar.FirmwareVersionInfo, new byte[] { 0x00, 0x02, 0x00, 0x07, 0x01, 0x10, 0x03 })
            .Concat(new byte[] { 0x5E, 0x01, 0x00, 0x04, 0x02, 0xE1, 0x00, 0x00, 0x13, 0x88, 0x25 })
            .Concat(Frame(E_CANModuleID.FlowController, (int)E_CANTypeFromFlowController.Heartbeat, new byte[] { 0x00, 0x00, 0x4E, 0x20 }))
            .ToArray();

        /// <summary>
        /// Built once per test class load; every test shares these services and the RX/TX files.
        /// </summary>
        private static readonly IUnityContainer Container = Build();

        private static IUnityContainer Build()
        {
            Directory.CreateDirectory(Folder);
            // Both files start empty, so the reader has nothing to decode until a test appends to
            // RX.
            File.WriteAllBytes(TxFile, new byte[0]);
            File.WriteAllBytes(RxFile, new byte[0]);
            // Set before FTDIFunctions is resolved, so the bridge picks up these paths.
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN_RX", RxFile);
            Environment.SetEnvironmentVariable("FTD2XX_STANDIN_TX", TxFile);

            var container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(new EventAggregator());
            // Each service is resolved once and registered as an instance, so later Resolve calls
            // return that same object; the aggregator and logging are registered first, ahead of
            // the services resolved after them.
            container.RegisterInstance<ILoggingService>(container.Resolve<LoggingService>());
            // Logs go under Folder so that ALogLineGoesToTheFileOfTheDay can find the day's file.
            container.Resolve<ILoggingService>().SetLogFilePath(Path.Combine(Folder, "Logs"));
            container.RegisterInstance<IFTDIFunctions>(container.Resolve<FTDIFunctions>());
            container.RegisterInstance<ICANMessageService>(container.Resolve<CANMessageService>());
            return container;
        }

        /// <summary>'^', CANToWindows, size, 11-bit CAN id (module &lt;&lt; 5 | type), payload, '&amp;'.</summary>
        private static byte[] Frame(E_CANModuleID module, int type, byte[] payload)
        {
            // 6 bits of module and 5 bits of type give an 11-bit id; for example, module 3 with
            // type 2 gives (3 << 5) | 2 = 0x62, sent as 0x00, 0x62.
            int id = (((int)module & 0x3F) << 5) | (type & 0x1F);
            // The size field's high byte is fixed at 0, so Frame fits only payloads of up to 255
            // bytes; Info writes both size bytes.
            return new byte[] { 0x5E, (byte)E_FTDIMessageType.CANToWindows, 0, (byte)payload.Length, (byte)(id >> 8), (byte)id }
                .Concat(payload).Concat(new byte[] { 0x26 }).ToArray();
        }

        /// <summary>'^', InfoToWindows, size, info type, payload, '&amp;'.</summary>
        private static byte[] Info(E_InfoToWindowsTypeID type, byte[] payload) =>
            new byte[] { 0x5E, (byte)E_FTDIMessageType.InfoToWindows, (byte)(payload.Length >> 8), (byte)payload.Length, 0, (byte)type }
                .Concat(payload).Concat(new byte[] { 0x26 }).ToArray();

        [Fact]
        public void FramesReadFromTheBridgeArriveAsDeviceEvents()
        {
            var events = Container.Resolve<IEventAggregator>();
            var firmware = new List<int[]>();
            var heartbeats = new List<float>();
            // Counts one firmware event and one heartbeat event; Wait returns once both have
            // fired.
            var both = new CountdownEvent(2);
            Action<int[]> onFirmware = f => { firmware.Add(f); both.Signal(); };
            Action<float> onHeartbeat = s => { heartbeats.Add(s); both.Signal(); };
            events.GetEvent<CAN_Rx_LightbarFirmwareVersionEvent>().Subscribe(onFirmware);
            events.GetEvent<CAN_Rx_IF3HeartbeatEvent>().Subscribe(onHeartbeat);

            // The middle frame ends in 0x25 instead of 0x26 and must be dropped without losing the
            // heartbeat frame behind it.
            using (var rx = new FileStream(RxFile, FileMode.Append))
                rx.Write(RxFrames, 0, RxFrames.Length);

            Assert.True(both.Wait(5000));
            // The pause lets any duplicate event arrive before Assert.Single checks that there is
            // exactly one.
            Thread.Sleep(300);
            // The firmware payload is read as big-endian 16-bit pairs (00 02 → 2, 00 07 → 7, 01 10
            // → 0x110), then the last byte, 3.
            Assert.Equal(new[] { 2, 7, 0x110, 3 }, Assert.Single(firmware));
            // 0x4E20 = 20000, reported as 20.
            Assert.Equal(20f, Assert.Single(heartbeats));
            // Prism subscriptions hold their handlers weakly by default, so the delegates are kept
            // alive until the asserts are done.
            GC.KeepAlive(onFirmware);
            GC.KeepAlive(onHeartbeat);
        }

        [Fact]
        public void ShortFramesAndA436ByteUplinkLeaveTheFramesBehindThemDecoded()
        {
            var events = Container.Resolve<IEventAggregator>();
            var acks = new List<byte>();
            var uplinks = new List<byte[]>();
            var both = new CountdownEvent(2);
            Action<byte> onAck = a => { acks.Add(a); both.Signal(); };
            Action<byte[]> onUplink = u => { uplinks.Add(u); both.Signal(); };
            events.GetEvent<FTDI_Rx_ADSBFilterAckEvent>().Subscribe(onAck);
            events.GetEvent<FTDI_Rx_ADSBUplinkEvent>().Subscribe(onUplink);

            // Empty GIU characters, a 2-byte display time, then a 1-byte filter ack and an uplink.
            var uplink = new byte[436];
            // A non-zero first byte makes the uplink distinguishable from an all-zero buffer.
            uplink[0] = 0x07;
            // Info's two-byte size carries 436 as 0x01, 0xB4; the empty GIU frames and the 2-byte
            // heartbeat come first, so the test fails if any of them leaves the reader out of
            // step.
            byte[] frames = Frame(E_CANModuleID.GPSInterfaceUnitGIU, (int)E_CANTypeGIU.CharoutputusedforterminallikefunctionalityofNovatelsetupmenu, new byte[0])
                .Concat(Frame(E_CANModuleID.ExternalCANGPSGIU, (int)E_CANTypeGIU.CharoutputusedforterminallikefunctionalityofNovatelsetupmenu, new byte[0]))
                .Concat(Frame(E_CANModuleID.FalconDisplay, (int)E_CANTypeFromFalconDisplay.Heartbeat, new byte[] { 0x00, 0x05 }))
                .Concat(Info(E_InfoToWindowsTypeID.FilterADSBMessageAck, new byte[] { 0x7F }))
                .Concat(Info(E_InfoToWindowsTypeID.ADSB_IN_Data, uplink))
                .ToArray();
            using (var rx = new FileStream(RxFile, FileMode.Append))
                rx.Write(frames, 0, frames.Length);

            Assert.True(both.Wait(5000));
            Assert.Equal(0x7F, Assert.Single(acks));
            // All 436 bytes must arrive unchanged.
            Assert.Equal(uplink, Assert.Single(uplinks));
            GC.KeepAlive(onAck);
            GC.KeepAlive(onUplink);
        }

        [Fact]
        public void AfterAReconnectOneReaderStillDecodesTheFramesOneAtATime()
        {
            var events = Container.Resolve<IEventAggregator>();
            var ftdi = Container.Resolve<IFTDIFunctions>();
            var seen = new List<float>();
            var arrived = new SemaphoreSlim(0);
            var release = new SemaphoreSlim(0);
            // The handler signals arrival and then blocks until released, so the reader stays
            // inside the handler for that frame.
            Action<float> onHeartbeat = s => { lock (seen) seen.Add(s); arrived.Release(); release.Wait(); };
            events.GetEvent<CAN_Rx_IF3HeartbeatEvent>().Subscribe(onHeartbeat);
            Action<int> send = ms =>
            {
                // The value is sent as a big-endian 16-bit number in the last two payload bytes;
                // 1000 is reported as 1.
                byte[] frame = Frame(E_CANModuleID.FlowController, (int)E_CANTypeFromFlowController.Heartbeat, new byte[] { 0, 0, (byte)(ms >> 8), (byte)ms });
                using (var rx = new FileStream(RxFile, FileMode.Append))
                    rx.Write(frame, 0, frame.Length);
            };

            // The link drops and is opened again (ConnectDevice acts on one call in six) while the
            // reader is busy with a frame; the 2 s frame is then held in its handler.
            send(1000);
            Assert.True(arrived.Wait(5000));
            // The link is dropped and reopened while a frame is still held in its handler, the
            // moment at which a second reader could start.
            ftdi.DisconnectDevice();
            for (int i = 0; i < 6; i++)
                ftdi.ConnectDevice();
            // Frees the first frame; the second frame is then delivered and held in its handler.
            release.Release();
            send(2000);
            Assert.True(arrived.Wait(5000));
            send(3000);
            // If a second reader existed, the third frame would arrive within this second while
            // the second one is still held.
            bool overlapped = arrived.Wait(1000);
            // Releases the held handler and, ahead of time, the next one, so no handler stays
            // blocked.
            release.Release(2);
            // If the third frame has not been seen yet, it must arrive once the reader is free.
            Assert.True(overlapped || arrived.Wait(5000));
            // Unsubscribed so that heartbeats in later tests do not block on release.
            events.GetEvent<CAN_Rx_IF3HeartbeatEvent>().Unsubscribe(onHeartbeat);

            // Frames must arrive one at a time and in order.
            Assert.False(overlapped);
            Assert.Equal(new[] { 1f, 2f, 3f }, seen);
        }

        [Fact]
        public void CommandsGoToTheBridgeAsTheFramesTheServiceBuilds()
        {
            var can = Container.Resolve<ICANMessageService>();
            var key = new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
            // SendDecode sets the key; it is called before start is read, so its own bytes are
            // left out of the comparison.
            Assert.True(can.SendDecode(new byte[8, 8], key));

            // Only bytes appended after this point are compared.
            long start = new FileInfo(TxFile).Length;
            Assert.True(can.LightbarSetSimpleField(3, E_LightbarTextDisplay.ApplicationRateLiquidPrimary));
            Assert.True(can.FalconFlowControlECUSet());
            byte[] sent = File.ReadAllBytes(TxFile).Skip((int)start).ToArray();

            // Lightbar text goes out under the RemoteEchoTx module with the LightbarSpecialText
            // subtype; its four payload bytes (target module, subtype, field 3, display item) are
            // not XORed.
            int lightbarId = (((int)E_CANModuleID.RemoteEchoTx & 0x3F) << 5) | ((int)E_RemoteEchoTx_Subtypes.LightbarSpecialText & 0x1F);
            byte[] lightbar = { 0x5E, (byte)E_FTDIMessageType.CANFromWindows, 0, 4, (byte)(lightbarId >> 8), (byte)lightbarId,
                                (byte)E_CANModuleID.uP_LightbarDisplays, (byte)E_Lightbar_Subtypes.StandardADSBCircle, 3,
                                (byte)E_LightbarTextDisplay.ApplicationRateLiquidPrimary, 0x26 };
            // The Falcon flow frame uses type 1, and each payload byte is XORed with the key byte
            // at the same position: FlowTuning ^ 0x11, GateMode ^ 0x22, 1 ^ 0x33.
            int flowId = (((int)E_CANModuleID.FalconuP & 0x3F) << 5) | 1;
            byte[] flow = { 0x5E, (byte)E_FTDIMessageType.CANFromWindows, 0, 3, (byte)(flowId >> 8), (byte)flowId,
                            (byte)((byte)E_TRJ_CANThroughSubTypes.FlowTuning ^ key[0]), (byte)((byte)E_TRJ_FlowTuningSubType.GateMode ^ key[1]),
                            (byte)(1 ^ key[2]), 0x26 };
            // Both frames must appear in call order, with nothing between them.
            Assert.Equal(lightbar.Concat(flow).ToArray(), sent);
        }

        [Fact]
        public void AFailedCompareWithNoErrorLogFolderLeavesTheSendCycleRunning()
        {
            // No C:\Logs\Falcon folder here; a packet with no payload makes the compare throw.
            var profile = new CANTransmissionProfile(true, false);
            profile.SetNewData(new CANDataPacket(), false);
            // The first send has no earlier data to compare against; the second SetNewData makes a
            // compare happen on the next call.
            profile.CheckAndSend(null);
            profile.SetNewData(new CANDataPacket(), false);

            // The exception raised inside that compare must not escape CheckAndSend.
            Assert.Null(Record.Exception(() => profile.CheckAndSend(null)));
        }

        [Fact]
        public void AHardwareVersionOfOnePointFifteenIsWrittenAs115()
        {
            var can = Container.Resolve<ICANMessageService>();
            // Version 1.15 is written as 1 × 100 + 15 = 115.
            var cps = new AIMMSCPSStatus { HW_Ver1 = 1, HW_Ver2 = 15 };
            var irs = new AIMMSIRSStatus { HW_Ver1 = 1, HW_Ver2 = 15 };
            can.ElvonorWriteCPSFlashAMemory(2, cps);
            can.ElvonorWriteIRSFlashAMemory(2, irs);
            // Bytes 13 and 14 hold that value low byte first, 115 then 0, and both the CPS and IRS
            // writers must produce it.
            Assert.Equal(new byte[] { 115, 0 }, new[] { cps.MemorySectionAWriteBytes[13], cps.MemorySectionAWriteBytes[14] });
            Assert.Equal(new byte[] { 115, 0 }, new[] { irs.MemorySectionAWriteBytes[13], irs.MemorySectionAWriteBytes[14] });
        }

        [Fact]
        public void AShapefilePolygonBecomesThePolygonOfTheImportedJob()
        {
            // X is longitude and Y is latitude, as the final comparison shows.
            var (x0, y0, x1, y1) = (-97.0, 38.0, -96.99, 38.01);
            var ring = new[] { (x0, y0), (x0, y1), (x1, y1), (x1, y0), (x0, y0) }; // clockwise: an outer ring
            var shp = Path.Combine(Folder, "field.shp");
            File.WriteAllBytes(shp, PolygonShapefile(ring));

            var transform = new DataTransformService(Container.Resolve<ILoggingService>(), Container.Resolve<IEventAggregator>(), null);
            // The shapefile bytes are passed in as a base64 string, with an empty first argument.
            var polygons = transform.CreateAssignmentDataPolygonFromShapeFile(string.Empty, Convert.ToBase64String(File.ReadAllBytes(shp)), E_JobPolygonType.RunTimeType);
            var job = DataTransformManager.JobTransformClass.CreateAssignmentDataFromShapefileData(Guid.NewGuid(), "field", polygons, ".shp");

            // Exactly one task, one application and one polygon are expected.
            var polygon = Assert.Single(Assert.Single(Assert.Single(job.TaskList).ApplicationList).PolygonList);
            // An outer ring becomes a Normal polygon.
            Assert.Equal(E_PolygonType.Normal, polygon.PolygonType);
            // Both sides are sorted, so only the set of points counts, not the starting corner;
            // the closing point repeats on both sides, giving five points each.
            Assert.Equal(ring.Select(p => (p.Item1, p.Item2)).OrderBy(p => p),
                         polygon.PolygonPoints.Select(p => (p.Location.Longitude, p.Location.Latitude)).OrderBy(p => p));
        }

        [Fact]
        public void AnFaaObstacleLineBecomesAnObstacle()
        {
            var file = Path.Combine(Folder, "DOF.DAT");
            // A header line followed by one fixed-column record.
            File.WriteAllLines(file, new[]
            {
                "OAS#    V CO ST CITY             LATITUDE     LONGITUDE    OBSTACLE TYPE     C  AGL   AMSL  LT H V M FAASTUDY       ACTION JDATE",
                "48-000123 O US TX AMARILLO         35 12 30.00N 101 50 15.00W TOWER              1 00250 03900 R 2 C P 2019ASW01234OE A 2020123",
            });

            var transform = new DataTransformService(Container.Resolve<ILoggingService>(), Container.Resolve<IEventAggregator>(), null);
            var (ok, obstacles, failed) = transform.ImportDOFObstacles(new[] { file });

            Assert.True(ok);
            Assert.Equal(0, failed);
            var obstacle = Assert.Single(obstacles);
            // The obstacle number is taken from the part after the dash in "48-000123".
            Assert.Equal(123, obstacle.ObstacleNumber);
            // 35°12'30"N is converted to radians; a west longitude comes out negative.
            Assert.Equal((35 + 12 / 60.0 + 30 / 3600.0) * Math.PI / 180, obstacle.Latitude.Value, 9);
            Assert.Equal(-(101 + 50 / 60.0 + 15 / 3600.0) * Math.PI / 180, obstacle.Longitude.Value, 9);
            // AGL 00250 is in feet: 250 × 0.3048 = 76.2 m.
            Assert.Equal(250 * 0.3048, obstacle.AGLHeight.Value, 6);
        }

        [Fact]
        public void ALogLineGoesToTheFileOfTheDay()
        {
            var logging = Container.Resolve<ILoggingService>();
            logging.SaveLogFile("svc test line", string.Empty);

            // The file is named after the local day of the week, under the Logs folder that Build
            // set.
            var dayFile = Path.Combine(Folder, "Logs", DateTime.Now.DayOfWeek + "_Log.txt");
            Assert.Contains("svc test line", File.ReadAllLines(dayFile));
        }

        [Fact]
        public void UndoInAMultiFieldPatternStopsAtTheFirstField()
        {
            // MainControlService has no container registration here; CurrentStatus creates itself on first read.
            var svc = (MainControlService)FormatterServices.GetUninitializedObject(typeof(MainControlService));
            var sw = svc.CurrentStatus.Swathing;
            MarkerPoint Mark(string name) => new MarkerPoint(name, new SLDouble("lat", 0.1, E_ValueUnitTypes.None), new SLDouble("lon", 0.1, E_ValueUnitTypes.None));
            // As the B press leaves a multi pattern: field 0 holds A1 and B1 at marker index 0, and field 1 is open and empty.
            sw.CurrentPattern = E_PatternType.BackToBackMulti;
            svc.CurrentStatus.MultiB2BFieldFinished = new List<bool> { false, false };
            sw.FieldSwathMarkers[0].AddRange(new[] { Mark("A1"), Mark("B1") });
            sw.FieldCurrentMarker[0] = 0;
            // Every per-field list gets an entry for field 1, so all the lists keep the same
            // length as the number of fields.
            sw.FieldSwathState.Add(E_SwathState.NotSwathing); sw.FieldSwathMarkers.Add(new List<MarkerPoint>()); sw.FieldCurrentMarker.Add(-1);
            sw.FieldSwathLines.Add(new List<SwathLine>()); sw.FieldCurrentPatternDirection.Add(E_PatternDirection.Right); sw.FieldLeftRightSet.Add(false);
            sw.FieldCurrentSwathNumber.Add(0); sw.FieldCurrentSwathNumberRelative.Add(0); sw.FieldBeyondPositiveNumber.Add(0); sw.FieldBeyondNegativeNumber.Add(0);
            sw.FieldLastPositivePlanned.Add(0); sw.FieldLastNegativePlanned.Add(0);
            sw.CurrentFieldNumber = 1; sw.TotalFields = 1;

            svc.UndoSwathMarkMethod();   // removes field 1 and B1
            svc.UndoSwathMarkMethod();   // removes A1
            svc.UndoSwathMarkMethod();   // nothing left to undo

            // After two undos the pattern is back on field 0 with no markers; the third undo must
            // change nothing.
            Assert.Equal(0, sw.CurrentFieldNumber);
            Assert.Empty(Assert.Single(sw.FieldSwathMarkers));
            Assert.Equal(-1, sw.FieldCurrentMarker[0]);
        }

        [Fact]
        public void SavingTheOverwriteCloudDataOptionLeavesProfileSyncing()
        {
            var svc = (MainControlService)FormatterServices.GetUninitializedObject(typeof(MainControlService));
            // _appPath is set by reflection because no constructor ran; settings files then go
            // under Folder.
            typeof(MainControlService).GetField("_appPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(svc, Folder);

            svc.SetSetupProfilesSyncValue(true);
            svc.SetOverwriteCloudDataValue(false);

            // Turning overwrite off must not turn syncing off.
            Assert.True(svc.SyncSetupProfiles);
            Assert.False(svc.OverwriteCloudData);
        }

        [Fact]
        public void SortingAJobListWithNullsGivesEmptyItemsFirst()
        {
            var list = new List<AssignmentData> { new AssignmentData { Name = "b" }, null, new AssignmentData { Name = "a" } };

            // A null entry is expected to come out as an item with an empty name, and "" sorts
            // before "a" and "b".
            var sorted = FalconDataService.ConvertDataToObservableCollection(list);

            Assert.Equal(new[] { "", "a", "b" }, sorted.Select(a => a.Name));
        }

        /// <summary>A .shp file (ESRI specification) holding one polygon record with one ring.</summary>
        private static byte[] PolygonShapefile((double X, double Y)[] ring)
        {
            // Record content is shape type 4 + box 32 + part count 4 + point count 4 + one part
            // index 4 + 16 per point; for five points that is 48 + 80 = 128 bytes.
            int contentBytes = 4 + 32 + 4 + 4 + 4 + 16 * ring.Length;
            var stream = new MemoryStream();
            var w = new BinaryWriter(stream);
            // Header and record-header integers are big-endian; BinaryWriter writes everything
            // else little-endian.
            Action<int> bigEndian = v => w.Write(Enumerable.Reverse(BitConverter.GetBytes(v)).ToArray());
            // The bounding box is written in Xmin, Ymin, Xmax, Ymax order, both in the file header
            // and in the record.
            Action box = () => { w.Write(ring.Min(p => p.X)); w.Write(ring.Min(p => p.Y)); w.Write(ring.Max(p => p.X)); w.Write(ring.Max(p => p.Y)); };

            // 9994 is the shapefile file code, followed by five unused integers.
            bigEndian(9994);
            for (int i = 0; i < 5; i++) bigEndian(0);
            // File length is counted in 16-bit words: (100-byte header + 8-byte record header +
            // 128) / 2 = 118 for five points.
            bigEndian((100 + 8 + contentBytes) / 2);
            // Version 1000, then shape type 5 (polygon), both little-endian.
            w.Write(1000);
            w.Write(5);
            box();
            // The Z and M ranges are left at zero.
            for (int i = 0; i < 4; i++) w.Write(0.0);

            // Record number 1, then a content length of 128 / 2 = 64 words.
            bigEndian(1);
            bigEndian(contentBytes / 2);
            w.Write(5);
            box();
            // One part, then the point count, then that part's first point index, 0.
            w.Write(1);
            w.Write(ring.Length);
            w.Write(0);
            foreach (var p in ring) { w.Write(p.X); w.Write(p.Y); }
            w.Flush();
            return stream.ToArray();
        }
    }
}
