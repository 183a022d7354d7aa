/*
 * Unit tests for the model layer: unit-aware values and their display conversion, binary file
 * round trips, great-circle distance and heading, polygon containment with exclusions, swath-line
 * planning, S-record parsing and whole-file checksums, offset-table interpolation, and a few small
 * status and decode helpers. Each test builds its objects directly and calls the static or
 * instance method under test. The only shared state touched is the static SLDouble.UnitSystem,
 * which the first test saves and restores, plus temporary folders that are removed afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Units;
using Xunit;

namespace Fentenor.Tests
{
    public class ModelTests
    {
        [Fact]
        public void SLDoubleConvertsAndFormatsInMetricAndEnglish()
        {
            // UnitSystem is static and read by every SLDouble, so it is saved here and put back in
            // finally; otherwise later tests would run under whatever display system this test
            // left behind.
            var saved = SLDouble.UnitSystem;
            try
            {
                // The value is held in metres; the asserts below expect the metric display to use
                // two decimals and the English display one, matching the two format specifiers
                // passed here.
                var height = new SLDouble("Height", 10.0, E_ValueUnitTypes.LengthMedium,
                    E_ValueLimitType.None, E_ValueLimitType.None, 0, 1000, 1, E_FormatSpecifiers.Decimal_2,
                    0, 3000, 1, E_FormatSpecifiers.Decimal_1);

                SLDouble.UnitSystem = new DisplayUnitSystemModel { UnitSystemOverridingSetting = E_UnitSystem.Metric };
                Assert.Equal(10.0, height.UserValue, 6);
                Assert.StartsWith((10.0).ToString("#,0.00"), height.FormattedValueText());

                SLDouble.UnitSystem = new DisplayUnitSystemModel { UnitSystemOverridingSetting = E_UnitSystem.English };
                // In English units, 10 m is shown as 10 / 0.3048 = 32.80839895 ft.
                Assert.Equal(32.80839895, height.UserValue, 6);
                Assert.StartsWith((32.80839895).ToString("#,0.0"), height.FormattedValueText());

                // An entry in feet is stored back in metres.
                height.UserValue = 100.0;
                // An English entry of 100 ft is stored as 100 × 0.3048 = 30.48 m in Value.
                Assert.Equal(30.48, height.Value, 6);

                // A pattern's swath width (unit named Distance) shows in feet like any medium length.
                var swathWidth = new Swathing().SwathWidth;
                // 22.86 m / 0.3048 = 75 ft, and the short unit must equal the height's, so the
                // swath width converts like a medium length.
                swathWidth.Value = 22.86;
                Assert.Equal(75.0, swathWidth.UserValue, 6);
                Assert.Equal(height.ShortUnit, swathWidth.ShortUnit);

                // A liquid-advanced percentage is not a length: it stays in percent.
                var advanced = new ApplicationLiquidAdvancedModel();
                // These are the defaults of a new model; with English active they still read 50
                // and 1 unchanged.
                Assert.Equal(50.0, advanced.MoveIntelliFlowValveOnTurnsPercent.UserValue, 6);
                Assert.Equal(1.0, advanced.TrimUpDnPercent.UserValue, 6);
            }
            finally
            {
                SLDouble.UnitSystem = saved;
            }
        }

        [Fact]
        public void AnXDataFileReadsOnlyAnAircraft()
        {
            // A GUID-named temp folder keeps runs from colliding; it is deleted recursively in
            // finally whatever the asserts do.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                var aircraft = new ExternalAircraft { AircraftId = Guid.NewGuid(), TailNumber = "C-GABC" };
                aircraft.AircraftLocationList.Add(new AircraftLocation { DataIndex = 4, SprayOn = true });
                // The same name and folder are used for writing and for reading, so the read gets
                // back this object with its id and nested location list.
                aircraft.ToXDataBinaryFile("ExternalAircraftData", dir);
                var read = new ExternalAircraft().FromXDataBinaryFile("ExternalAircraftData", dir);
                Assert.Equal(aircraft.AircraftId, read.AircraftId);
                Assert.Equal(4, read.AircraftLocationList[0].DataIndex);

                // A file holding any other type is refused before that type is created.
                new DisplayedLanguageModel().ToXDataBinaryFile("ExternalChunkData", dir);
                // A DisplayedLanguageModel file read as ExternalAircraft must fail with
                // SerializationException rather than produce an object of the other type.
                Assert.Throws<SerializationException>(() => new ExternalAircraft().FromXDataBinaryFile("ExternalChunkData", dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DistanceAndHeadingBetweenTwoPositions()
        {
            // Both points sit on the equator, one degree of longitude apart, given in radians as
            // the tracking methods take them.
            double lat = 0, lonA = 0, lonB = TrackingData.DegreeToRadian(1.0);

            // With an earth radius near 6371 km, one degree is 2π × 6371000 / 360 ≈ 111195 m,
            // which falls inside the asserted 111000–111600 m band.
            double distance = TrackingData.CalculateDistanceBetweenLatLonHaversine(lat, lonA, lat, lonB);
            double heading = TrackingData.CalculateHeadingRadFromLatLons(lat, lonA, lat, lonB);

            // One degree of longitude on the equator is about 111.3 km; the way is due east.
            Assert.InRange(distance, 111000, 111600);
            // Headings are in radians, with due east at π/2.
            Assert.Equal(Math.PI / 2, heading, 6);
        }

        /// <summary>
        /// Builds an axis-aligned rectangle whose ring runs SW, SE, NE, NW and repeats the first
        /// corner to close it; the polygon is marked Active so the containment check considers it.
        /// </summary>
        static Polygon Square(string name, E_PolygonType type, double south, double west, double north, double east)
        {
            var polygon = new Polygon { Name = name, PolygonType = type, Active = true };
            var points = new List<PolygonPoint>();
            foreach (var (la, lo) in new[] { (south, west), (south, east), (north, east), (north, west), (south, west) })
                points.Add(new PolygonPoint { Location = new LocationPoint(la, lo) });
            polygon.SetPolygonPoints(points);
            return polygon;
        }

        [Fact]
        public void TheInternalInputReadsTheGpsSpeedOfADeviceRecord()
        {
            // A device nav record (as FTDIFunctions builds it) flying north at 50 m/s.
            var bytes = new byte[30];
            // The only non-zero field is a 16-bit value of 5000 at offset 22, in BitConverter's
            // byte order; every other byte of the 30-byte record is zero.
            BitConverter.GetBytes((short)5000).CopyTo(bytes, 22);
            var gps = new TrackingData(bytes, DateTime.UtcNow, E_TrackingDataSource.AIMMS_CenterPivot_Source);

            Assert.True(gps.RecentGroundSpeedAverage(E_TrackingInputSelection.Internal).Value > 0);
            // For this source, choosing the internal input must give the same speed average as
            // choosing GPS.
            Assert.Equal(gps.RecentGroundSpeedAverage(E_TrackingInputSelection.GPS).Value, gps.RecentGroundSpeedAverage(E_TrackingInputSelection.Internal).Value);
        }

        [Fact]
        public void InsidePolygonHonoursAnExclusionPolygon()
        {
            // The pond rectangle lies wholly inside the field rectangle, so a point can fall in
            // the field, in the pond, or outside both.
            var field = Square("Field", E_PolygonType.Inclusion, 50.0, -100.0, 50.1, -99.9);
            var pond = Square("Pond", E_PolygonType.Exclusion, 50.04, -99.96, 50.06, -99.94);
            var list = new List<Polygon> { field, pond };

            // Query points are converted to radians before each lookup.
            LocationPoint At(double la, double lo) => new LocationPoint(TrackingData.DegreeToRadian(la), TrackingData.DegreeToRadian(lo));

            // (50.02, -99.98) is in the field but south-west of the pond, so it counts as inside,
            // and the polygon reported is the field object itself.
            var inField = Polygons.CalculateInsidePoly(At(50.02, -99.98), list);
            Assert.True(inField.Inside);
            Assert.Same(field, inField.Poly);
            // (50.05, -99.95) is in the pond, so the exclusion overrides the field; (50.2, -99.95)
            // lies north of the field.
            Assert.False(Polygons.CalculateInsidePoly(At(50.05, -99.95), list).Inside);
            Assert.False(Polygons.CalculateInsidePoly(At(50.2, -99.95), list).Inside);
        }

        [Fact]
        public void StartingALineBeyondThePlannedOnesPlansOutToIt()
        {
            var sw = new Swathing();
            double lat = TrackingData.DegreeToRadian(50.0), lon = TrackingData.DegreeToRadian(-100.0);
            sw.FieldSwathLines[0].Add(new SwathLine(0, D(20), lat, lon, lat + 0.0001, lon, E_SwathLineState.Flown));

            sw.FieldCurrentSwathNumber[0] = 2;
            sw.StartFieldLine(20, 0);
            sw.FieldCurrentSwathNumber[0] = -1;
            sw.StartFieldLine(20, 0);

            var two = sw.GetFieldLineAtSwathNumberWithLimit(2, 20, 0);
            Assert.Equal(E_SwathLineState.Starting, two.State);
            Assert.Equal(E_SwathLineState.Flown, sw.GetFieldLineAtSwathNumberWithLimit(1, 20, 0).State);
            Assert.Equal(E_SwathLineState.Starting, sw.GetFieldLineAtSwathNumberWithLimit(-1, 20, 0).State);
            Assert.Equal(2, sw.FieldBeyondPositiveNumber[0]);
            Assert.Equal(-1, sw.FieldBeyondNegativeNumber[0]);
            // Line 2 is two swath widths from line 0.
            Assert.InRange(TrackingData.CalculateDistanceBetweenLatLonHaversine(lat, lon, two.A_Latitude.Value, two.A_Longitude.Value), 39.5, 40.5);
        }

        [Fact]
        public void SRecordChecksumIsChecked()
        {
            // S3, length 9: address 0x00001000, data 01 02 03 04; checksum ~(0x09+0x10+1+2+3+4) = 0xDC.
            var good = new SRec("S3090000100001020304DC");
            Assert.True(good.GoodSrec());
            // Address is read from the four address bytes after the count, and Data from the bytes
            // between the address and the checksum.
            Assert.Equal(0x1000, good.Address);
            Assert.Equal(new List<byte> { 1, 2, 3, 4 }, good.Data);

            // Only the final checksum byte differs, so a mismatch of one must be rejected.
            Assert.False(new SRec("S3090000100001020304DD").GoodSrec());
        }

        [Fact]
        public void SRecordsWithShorterAddressesKeepTheirData()
        {
            // S1 has a 2-byte address, S2 a 3-byte one, S0 (here with no data) a 2-byte one.
            var s1 = new SRec("S107001001020304DE");
            // For S1: 0x07 + 0x00 + 0x10 + 1 + 2 + 3 + 4 = 0x21, complement 0xDE; the count of 7
            // covers 2 address, 4 data and 1 checksum bytes.
            Assert.True(s1.GoodSrec());
            Assert.Equal(0x10, s1.Address);
            Assert.Equal(new List<byte> { 1, 2, 3, 4 }, s1.Data);
            // For S2: 0x08 + 0x10 + 1 + 2 + 3 + 4 = 0x22, complement 0xDD; for S0 the complement
            // of 0x03 is 0xFC.
            Assert.True(new SRec("S20800001001020304DD").GoodSrec());
            Assert.True(new SRec("S0030000FC").GoodSrec());
        }

        [Fact]
        public void SRecordFileChecksumIsTheSameOnASecondCheck()
        {
            // One word 0x0001 at address 0; the other 0xFFFF words each take 1 off: 1 - 0xFFFF = 2.
            var file = new SRecLoading { FileName = "fw", uPToProgram = E_uPToProgram.uP22260 };
            // Data record: 0x07 + 0x01 = 0x08, complement 0xF7; the S7 end record with count 5
            // gives 0xFA.
            file.SRecList = new List<SRec> { new SRec("S0030000FC"), new SRec("S307000000000001F7"), new SRec("S70500000000FA") };
            // The check runs twice on the same list, and both runs must leave the same Block0CRC,
            // not one built on the previous run's result.
            file.CalcGoodSRec();
            file.CalcGoodSRec();
            Assert.True(file.SRecIsGood);
            Assert.Equal(2, file.Block0CRC);
        }

        [Fact]
        public void SRecordFileWithAHalfWordIsRejected()
        {
            // The data record at address 0 holds three bytes, a word and a half.
            var file = new SRecLoading { FileName = "fw", uPToProgram = E_uPToProgram.uP22260 };
            // 0x08 + 0x01 + 0x02 = 0x0B, complement 0xF4, so this record's own checksum is good
            // and only its odd byte count makes the file fail.
            file.SRecList = new List<SRec> { new SRec("S0030000FC"), new SRec("S30800000000000102F4"), new SRec("S70500000000FA") };
            file.CalcGoodSRec();
            Assert.False(file.SRecIsGood);
            // The failure is reported as a record issue, not as a checksum error.
            Assert.Equal(E_SRecErrorCode.RecordIssue, file.SRecErrorCode);
        }

        /// <summary>
        /// Unitless values, used for table cells and line widths.
        /// </summary>
        static SLDouble D(double v) => new SLDouble("v", v, E_ValueUnitTypes.None);

        [Fact]
        public void OffsetIsInterpolatedBetweenTablePoints()
        {
            var table = new OffsetLookupTable
            {
                WindSpeeds = new[] { D(2), D(4) },
                HeightsGood = new[] { D(10), D(20) },
                Offsets = new SLDouble[2, 2] { { D(4), D(8) }, { D(6), D(12) } },
            };

            // Wind 3 is halfway between 2 and 4, and height 15 is halfway between 10 and 20; with
            // both halfway, the result is the mean of the four cells, (4 + 8 + 6 + 12) / 4 = 7.5,
            // whichever axis is interpolated first.
            var result = table.CalculateOffset(3, 15);

            // Halfway in wind gives 6 and 9 on the two rows; halfway in height gives 7.5.
            Assert.Equal(7.5, result.OffsetValue.Value, 9);
            // A height inside the table's range must not raise the height/offset error flag.
            Assert.False(result.heighterror_offsetlarge);
        }

        [Fact]
        public void AGateAtOrBelowZeroFlowGivesNoFlow()
        {
            // A zero first argument must give exactly zero; the three-argument call with a
            // negative second argument is expected to give 0.75.
            Assert.Equal(0, DryProduct.TrimmedRatio(0, 5));
            Assert.Equal(0.75, DryProduct.TrimmedRatio(30, -5, 10), 9);
        }

        [Fact]
        public void MalformedUnlockCodeIsRefused()
        {
            // A code with only three groups, and an empty code, both give null rather than an
            // exception.
            Assert.Null(FalconUnlockManager.DecodeFalconUnlock(Guid.NewGuid(), "1234-5678-9012"));
            Assert.Null(FalconUnlockManager.DecodeFalconUnlock(Guid.NewGuid(), ""));
        }

        [Fact]
        public void AnIF3ControllerCountsAsIntelliFlowConnected()
        {
            // The hardware-version decoder (MainControlService.IF3StatusMessages) gives IF3 for a controller or connection box.
            var status = new IntelliFlowStatus { ConnectedCANIFType = E_FentenorFlowControllerAttachedToCAN.IF3 };
            // An IF3 attachment value alone is enough for IntelliFlowConnected to return true.
            Assert.True(status.IntelliFlowConnected());
        }
    }
}
