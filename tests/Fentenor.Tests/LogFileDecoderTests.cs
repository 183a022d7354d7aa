/*
 * Builds binary position records and a polygon text, passes them to DecoderClass and checks the
 * decoded values. Records are joined in one byte list, so their order in the log is the order the
 * decoder must return them. The polygon test switches the thread culture and puts it back
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Fentenor.LogFileDecoder;
using Xunit;

// Mono can crash when several test threads load assemblies at once; run the tests one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Fentenor.Tests
{
    public class LogFileDecoderTests
    {
        /// <summary>A 78-byte type-1 record laid out as DecoderClass reads it.</summary>
        static byte[] Position(double lat, double lng, float speed, float track, bool spray, byte start = 0xA5)
        {
            // Bytes not set below stay zero. Values are written in BitConverter's machine byte
            // order.
            var r = new byte[78];
            r[0] = start; r[1] = 78; r[2] = 1;
            BitConverter.GetBytes(lat).CopyTo(r, 9);
            BitConverter.GetBytes(lng).CopyTo(r, 17);
            BitConverter.GetBytes(speed).CopyTo(r, 29);
            BitConverter.GetBytes(track).CopyTo(r, 33);
            // Spray state is encoded as 2 for on and 1 for off.
            r[42] = (byte)(spray ? 2 : 1);
            return r;
        }

        [Fact]
        public void PositionsAreDecodedInOrderAndABadStartByteIsSkipped()
        {
            var log = new List<byte>();
            log.AddRange(Position(49.25, -123.5, 55.5f, 90f, true));
            // This record has plausible values but start byte 0xA4. The count of 2, and found[1]
            // holding the third record, show that the whole record is skipped.
            log.AddRange(Position(10, 20, 1f, 2f, false, start: 0xA4));
            log.AddRange(Position(49.5, -123.25, 60f, 270f, false));
            // These trailing zero bytes are shorter than one record and must produce no entry.
            log.AddRange(new byte[50]);

            var found = DecoderClass.GetLatLongFromLogFile("job", "log", log.ToArray());

            Assert.Equal(2, found.Count);
            Assert.Equal(49.25, found[0].Lat);
            Assert.Equal(-123.5, found[0].Lng);
            Assert.Equal(55.5, found[0].Speed);
            Assert.Equal(90, found[0].Track);
            Assert.True(found[0].SprayOn);
            Assert.Equal(49.5, found[1].Lat);
            Assert.False(found[1].SprayOn);
            Assert.Equal("log", found[1].LogId);
        }

        [Fact]
        public void JobPolygonPointsAreReadWithADecimalPointUnderACommaCulture()
        {
            var saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                // Under de-DE the comma is the decimal separator, so a culture-dependent parse
                // would misread 49.25.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var point = DecoderClass.GetJobPolygons("J", ".pol A\r\ninc\r\n49.25 -100.5\r\n")[0].PolygonPoints[0];
                Assert.Equal(49.25, point.Lat);
                Assert.Equal(-100.5, point.Lng);
            }
            finally
            {
                // Restored so that later tests don't inherit de-DE.
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
