/*
 * Pulls flight records and job polygons out of raw log bytes and job text. Each byte-array method
 * scans every offset for a record that starts with byte 165, checks its length and type bytes, and
 * reads fixed offsets from that start: latitude (9-16), longitude (17-24), a float at 25-28, speed
 * (29-32), track (33-36) and a spray byte (42). GetJobPolygons reads job text line by line,
 * switching state on section markers and collecting coordinate pairs. DecodeDateTime unpacks a
 * five-byte timestamp into six static fields, and Normalize carries overflow between them. Those
 * static fields are shared by every caller, so each decode overwrites the last one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace Fentenor.LogFileDecoder
{
    public class DecoderClass
    {
        /// <summary>
        /// Holds the most recently decoded timestamp parts. They are static and written by
        /// DecodeDateTime, then adjusted in place by Normalize, so concurrent decodes write to the
        /// same six values.
        /// </summary>
        static int mYear;
        static int mMonth;
        static int mDay;
        static int mHour;
        static int mMinute;
        static int mSecond;
        /// <summary>
        /// Each of these constants is compared with the decimal text of a single byte, so "165"
        /// matches a byte whose value is 165 (0xA5), and "1" matches a byte whose value is 1.
        /// </summary>
        const string RECORD_START_FLAG = "165";
        /// <summary>
        /// These four lengths are the record sizes that GetLatLongFromLogFile accepts.
        /// GetDataFromLogFile and GetDataFromLogFileTest accept only 63 and 64.
        /// </summary>
        const string RECORD_LENGTH_43 = "43";
        const string RECORD_LENGTH_63 = "63";
        const string RECORD_LENGTH_64 = "64";
        const string RECORD_LENGTH_78 = "78";
        const string RECORD_TYPE_1 = "1";
        /// <summary>
        /// Decodes every type-1 position record into a Location, in file order. bytePosition is
        /// passed by ref and is written only when the 39999th, 79998th and so on location is added.
        /// If the file yields fewer locations than that, the caller's value comes back unchanged.
        /// </summary>
        public static List<Location> GetLatLongFromLogFile(string id, string logId, byte[] bytes, ref int bytePosition)
        {
            List<Location> lstFlightInfoData = new List<Location>();

            try
            {
                // Counts locations added since the last checkpoint. It is reset to 0 each time it
                // reaches 39999.
                int intLocationCount = 0;
                // The bound i < Length - 43 makes the largest i equal to Length - 44, so every
                // offset up to i + 42 stays inside the array. An array of 43 bytes or fewer gives
                // no iterations and an empty list.
                for (int i = 0; i < bytes.Length - 43; i++)
                {
                    bool isLatFound = false;
                    bool isLongFound = false;

                    // These are reset at every offset, so a value decoded for one candidate record
                    // never carries over into the next one.
                    double dblLat = 0;
                    double dblLng = 0;
                    double dblSpeed = 0;
                    double dblTrack = 0;
                    // The scan moves forward one byte at a time, whether or not a record was
                    // matched. Every offset is therefore tested as a possible record start.
                    if (bytes[i].ToString() == RECORD_START_FLAG)
                    {
                        //165 -> Record Start Flag
                        if (bytes[i + 1].ToString() == RECORD_LENGTH_43 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_63 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_64 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_78)
                        {
                            //43, 63, 64, 78 -> Record Length
                            if (bytes[i + 2].ToString() == RECORD_TYPE_1)
                            {
                                //1 -> Record Type
                                int intLength = int.Parse(bytes[i + 1].ToString());
                                // Parsing the byte's text gives the byte's own value; for example,
                                // byte 64 becomes 64. Only the four accepted lengths reach this
                                // point.
                                if (!intLength.Equals(0))
                                {
                                    // Requires the whole declared record to fit in the array. For
                                    // example, with a 160-byte array, a length-64 record at i =
                                    // 100 has only 60 bytes left, so it is skipped.
                                    if ((bytes.Length - i) >= intLength)
                                    {
                                        //Latitude: 8 Bytes (Double)
                                        List<byte> lstLatitudeByte = new List<byte>();
                                        if ((i + 16) <= bytes.Length)
                                        {
                                            // Latitude is the eight bytes at offsets 9 to 16 from
                                            // the record start. BitConverter reads them in the
                                            // machine's byte order, which is little-endian on
                                            // common platforms.
                                            lstLatitudeByte.Add(bytes[i + 9]);
                                            lstLatitudeByte.Add(bytes[i + 10]);
                                            lstLatitudeByte.Add(bytes[i + 11]);
                                            lstLatitudeByte.Add(bytes[i + 12]);
                                            lstLatitudeByte.Add(bytes[i + 13]);
                                            lstLatitudeByte.Add(bytes[i + 14]);
                                            lstLatitudeByte.Add(bytes[i + 15]);
                                            lstLatitudeByte.Add(bytes[i + 16]);

                                            try
                                            {
                                                dblLat = BitConverter.ToDouble(lstLatitudeByte.ToArray(), 0);
                                                isLatFound = true;
                                            }
                                            catch
                                            { }
                                        }

                                        //Longitude (Double):
                                        List<byte> lstLongitudeByte = new List<byte>();
                                        if ((i + 24) <= bytes.Length)
                                        {
                                            // Longitude is the eight bytes at offsets 17 to 24,
                                            // read the same way as latitude.
                                            lstLongitudeByte.Add(bytes[i + 17]);
                                            lstLongitudeByte.Add(bytes[i + 18]);
                                            lstLongitudeByte.Add(bytes[i + 19]);
                                            lstLongitudeByte.Add(bytes[i + 20]);
                                            lstLongitudeByte.Add(bytes[i + 21]);
                                            lstLongitudeByte.Add(bytes[i + 22]);
                                            lstLongitudeByte.Add(bytes[i + 23]);
                                            lstLongitudeByte.Add(bytes[i + 24]);

                                            try
                                            {
                                                dblLng = BitConverter.ToDouble(lstLongitudeByte.ToArray(), 0);
                                                isLongFound = true;
                                            }
                                            catch
                                            { }
                                        }

                                        //Speed (Float):
                                        List<byte> lstSpeedByte = new List<byte>();
                                        if ((i + 32) <= bytes.Length)
                                        {
                                            // Speed is the four-byte float at offsets 29 to 32,
                                            // widened to double. Offsets 25 to 28 are not read
                                            // here; GetDataFromLogFileTest reads them as altitude.
                                            lstSpeedByte.Add(bytes[i + 29]);
                                            lstSpeedByte.Add(bytes[i + 30]);
                                            lstSpeedByte.Add(bytes[i + 31]);
                                            lstSpeedByte.Add(bytes[i + 32]);

                                            try
                                            {
                                                dblSpeed = BitConverter.ToSingle(lstSpeedByte.ToArray(), 0);
                                            }
                                            catch
                                            { }
                                        }

                                        //Track (Float):
                                        List<byte> lstTrackByte = new List<byte>();
                                        if ((i + 36) <= bytes.Length)
                                        {
                                            // Track is the four-byte float at offsets 33 to 36. If
                                            // it is not decoded, it stays 0.
                                            lstTrackByte.Add(bytes[i + 33]);
                                            lstTrackByte.Add(bytes[i + 34]);
                                            lstTrackByte.Add(bytes[i + 35]);
                                            lstTrackByte.Add(bytes[i + 36]);

                                            try
                                            {
                                                dblTrack = BitConverter.ToSingle(lstTrackByte.ToArray(), 0);
                                            }
                                            catch
                                            { }
                                        }

                                        // A Location is added only when both coordinates were
                                        // decoded. Speed and track do not gate it and default to
                                        // 0.
                                        if (isLatFound && isLongFound)
                                        {
                                            bool isSpray = false;
                                            try
                                            {
                                                // Only a byte value of exactly 2 at offset 42 marks
                                                // spraying; any other value leaves SprayOn false.
                                                if ((i + 42) <= bytes.Length)
                                                    isSpray = bytes[i + 42].ToString() == "2" ? true : false;
                                            }
                                            catch
                                            { }

                                            // The caller's id and logId are copied onto every
                                            // Location from this file.
                                            lstFlightInfoData.Add(new Location()
                                            {
                                                id = id,
                                                LogId = logId,
                                                Lat = dblLat,
                                                Lng = dblLng,
                                                SprayOn = isSpray,
                                                Track = dblTrack,
                                                Speed = dblSpeed
                                            });

                                            intLocationCount += 1;
                                            // Checkpoints every 39999 locations. For example, if
                                            // the 39999th location starts at i = 1000000,
                                            // bytePosition becomes 1000043 and counting restarts
                                            // from 0.
                                            if (intLocationCount == 39999)
                                            {
                                                intLocationCount = 0;
                                                // The position is always i + 43, whatever length
                                                // byte the record declared.
                                                bytePosition = i + 43;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                // Any exception, such as the NullReferenceException from a null array, is passed
                // on to the caller, and no partial list is returned.
                throw objException;
            }

            // Locations are in the same order as their record starts in the array.
            return lstFlightInfoData;
        }

        /// <summary>
        /// Uses the same matching and offsets as the overload above, but keeps no location count
        /// and reports no byte position.
        /// </summary>
        public static List<Location> GetLatLongFromLogFile(string id, string logId, byte[] bytes)
        {
            List<Location> lstFlightInfoData = new List<Location>();

            try
            {
                // As in the other overload, arrays of 43 bytes or fewer produce an empty list.
                for (int i = 0; i < bytes.Length - 43; i++)
                {
                    bool isLatFound = false;
                    bool isLongFound = false;

                    double dblLat = 0;
                    double dblLng = 0;
                    double dblSpeed = 0;
                    double dblTrack = 0;
                    if (bytes[i].ToString() == RECORD_START_FLAG)
                    {
                        //165 -> Record Start Flag
                        if (bytes[i + 1].ToString() == RECORD_LENGTH_43 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_63 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_64 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_78)
                        {
                            //43, 63, 64, 78 -> Record Length
                            if (bytes[i + 2].ToString() == RECORD_TYPE_1)
                            {
                                //1 -> Record Type
                                int intLength = int.Parse(bytes[i + 1].ToString());
                                if (!intLength.Equals(0))
                                {
                                    // The same rule applies: the declared record length must fit
                                    // between i and the end of the array.
                                    if ((bytes.Length - i) >= intLength)
                                    {
                                        //Latitude: 8 Bytes (Double)
                                        List<byte> lstLatitudeByte = new List<byte>();
                                        if ((i + 16) <= bytes.Length)
                                        {
                                            lstLatitudeByte.Add(bytes[i + 9]);
                                            lstLatitudeByte.Add(bytes[i + 10]);
                                            lstLatitudeByte.Add(bytes[i + 11]);
                                            lstLatitudeByte.Add(bytes[i + 12]);
                                            lstLatitudeByte.Add(bytes[i + 13]);
                                            lstLatitudeByte.Add(bytes[i + 14]);
                                            lstLatitudeByte.Add(bytes[i + 15]);
                                            lstLatitudeByte.Add(bytes[i + 16]);

                                            try
                                            {
                                                dblLat = BitConverter.ToDouble(lstLatitudeByte.ToArray(), 0);
                                                isLatFound = true;
                                            }
                                            catch
                                            { }
                                        }

                                        //Longitude (Double):
                                        List<byte> lstLongitudeByte = new List<byte>();
                                        if ((i + 24) <= bytes.Length)
                                        {
                                            lstLongitudeByte.Add(bytes[i + 17]);
                                            lstLongitudeByte.Add(bytes[i + 18]);
                                            lstLongitudeByte.Add(bytes[i + 19]);
                                            lstLongitudeByte.Add(bytes[i + 20]);
                                            lstLongitudeByte.Add(bytes[i + 21]);
                                            lstLongitudeByte.Add(bytes[i + 22]);
                                            lstLongitudeByte.Add(bytes[i + 23]);
                                            lstLongitudeByte.Add(bytes[i + 24]);

                                            try
                                            {
                                                dblLng = BitConverter.ToDouble(lstLongitudeByte.ToArray(), 0);
                                                isLongFound = true;
                                            }
                                            catch
                                            { }
                                        }

                                        //Speed (Float):
                                        List<byte> lstSpeedByte = new List<byte>();
                                        if ((i + 32) <= bytes.Length)
                                        {
                                            lstSpeedByte.Add(bytes[i + 29]);
                                            lstSpeedByte.Add(bytes[i + 30]);
                                            lstSpeedByte.Add(bytes[i + 31]);
                                            lstSpeedByte.Add(bytes[i + 32]);

                                            try
                                            {
                                                dblSpeed = BitConverter.ToSingle(lstSpeedByte.ToArray(), 0);
                                            }
                                            catch
                                            { }
                                        }

                                        //Track (Float):
                                        List<byte> lstTrackByte = new List<byte>();
                                        if ((i + 36) <= bytes.Length)
                                        {
                                            lstTrackByte.Add(bytes[i + 33]);
                                            lstTrackByte.Add(bytes[i + 34]);
                                            lstTrackByte.Add(bytes[i + 35]);
                                            lstTrackByte.Add(bytes[i + 36]);

                                            try
                                            {
                                                dblTrack = BitConverter.ToSingle(lstTrackByte.ToArray(), 0);
                                            }
                                            catch
                                            { }
                                        }

                                        // Both coordinates must decode; spray, speed and track
                                        // come from the same fixed offsets as in the overload
                                        // above.
                                        if (isLatFound && isLongFound)
                                        {
                                            bool isSpray = false;
                                            try
                                            {
                                                if ((i + 42) <= bytes.Length)
                                                    isSpray = bytes[i + 42].ToString() == "2" ? true : false;
                                            }
                                            catch
                                            { }

                                            // Each accepted record becomes one Location carrying
                                            // the caller's id and logId.
                                            lstFlightInfoData.Add(new Location()
                                            {
                                                id = id,
                                                LogId = logId,
                                                Lat = dblLat,
                                                Lng = dblLng,
                                                SprayOn = isSpray,
                                                Track = dblTrack,
                                                Speed = dblSpeed
                                            });
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return lstFlightInfoData;
        }

        /// <summary>
        /// Builds polygons from job text. A ".pol" line starts a polygon named jobName, the "inc",
        /// "exc" and "open" lines set its type, and lines with two numbers add points while the
        /// section type is "pol". A polygon is emitted only if it collected at least one point.
        /// </summary>
        public static List<JobPolygon> GetJobPolygons(string jobName, string jobData)
        {
            List<JobPolygon> lstJobPolygon = new List<JobPolygon>();

            try
            {
                // A null jobData makes the StringReader constructor throw ArgumentNullException,
                // which is passed on to the caller.
                StringReader sr = new StringReader(jobData);

                string line = string.Empty;
                string job = string.Empty;
                string type = string.Empty;
                string tempName = string.Empty;
                // This is the polygon currently being filled. If a ".pol" section collects no
                // points, the same object is reused for the next section and keeps any PolygonType
                // already set on it.
                JobPolygon objJobPolygon = new JobPolygon();

                while ((line = sr.ReadLine()) != null)
                {
                    // The markers are tested as lowercase substrings, in this fixed order, and the
                    // first match wins. Each marker line is consumed by `continue` and never
                    // parsed as a point.
                    if (line.ToLower().Contains(".job"))
                    {
                        // Takes the text left after removing the ".JOB" or ".job" extension.
                        job = line.Replace(".JOB", string.Empty).Replace(".job", string.Empty).Trim();
                        continue;
                    }

                    if (line.ToLower().Contains(".jnm"))
                    {
                        var jnmSource = line.Replace(".JNM", string.Empty).Replace(".jnm", string.Empty).Trim();
                        continue;
                    }

                    if (line.ToLower().Contains(".pol"))
                    {
                        // Flushes the previous polygon before starting a new one, but only if it
                        // has points.
                        if (objJobPolygon.PolygonPoints.Count > 0)
                        {
                            lstJobPolygon.Add(objJobPolygon);
                            objJobPolygon = new JobPolygon();
                        }

                        // The polygon name comes from the jobName parameter, not from the line. If
                        // jobName is null or empty, tempName stays empty, no point is ever
                        // collected, and the method returns an empty list.
                        tempName = jobName;
                        objJobPolygon.Name = tempName;
                        type = "pol";
                        continue;
                    }

                    // A ".pat" line sets tempName from the line itself. Because the type becomes
                    // "pat", coordinate lines are ignored until the next ".pol" line.
                    if (line.ToLower().Contains(".pat"))
                    {
                        tempName = line.Replace(".PAT", string.Empty).Replace(".pat", string.Empty).Trim();
                        type = "pat";
                        continue;
                    }

                    // A ".mar" section also changes the type away from "pol", so its lines add no
                    // points.
                    if (line.ToLower().Contains(".mar"))
                    {
                        type = "mar";
                        continue;
                    }

                    // These markers change the current polygon: "inc" gives 0, "exc" gives 1 and
                    // "open" gives 2. Matching is by substring, so any line containing "inc", for
                    // example "include", counts. A type line before the first ".pol" applies to
                    // the first polygon.
                    if (line.ToLower().Contains("inc"))
                    {
                        objJobPolygon.PolygonType = 0;
                        continue;
                    }

                    if (line.ToLower().Contains("exc"))
                    {
                        objJobPolygon.PolygonType = 1;
                        continue;
                    }

                    if (line.ToLower().Contains("open"))
                    {
                        objJobPolygon.PolygonType = 2;
                        continue;
                    }

                    // Any line that is not a marker is read as a point only after a ".pol" line
                    // has set both tempName and type.
                    if (!string.IsNullOrEmpty(tempName))
                    {
                        if (type.Equals("pol"))
                        {
                            // The line is split on single spaces, and only exactly two tokens are
                            // used. For example, "45.1 -93.2" gives a point, while "45.1  -93.2"
                            // with two spaces gives three tokens and is skipped.
                            string[] latLong = line.Trim().Split(' ');
                            if (latLong.Length == 2)
                            {
                                PolygonPoint objPolygonPointTemp = new PolygonPoint();
                                // Parsing uses the invariant culture, so the decimal separator is
                                // a dot. A two-token line that is not numeric throws
                                // FormatException, which ends the parse.
                                objPolygonPointTemp.Lat = Convert.ToDouble(latLong[0], CultureInfo.InvariantCulture);
                                objPolygonPointTemp.Lng = Convert.ToDouble(latLong[1], CultureInfo.InvariantCulture);
                                objJobPolygon.PolygonPoints.Add(objPolygonPointTemp);
                            }
                            continue;
                        }
                    }
                }

                // Emits the last polygon, since no later ".pol" line will flush it.
                if (objJobPolygon.PolygonPoints.Count > 0)
                {
                    lstJobPolygon.Add(objJobPolygon);
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return lstJobPolygon;
        }

        /// <summary>
        /// Scans for type-1 records of length 63 or 64 and decodes the timestamp of each one into
        /// the shared static date fields. Each match overwrites the previous one, so after the call
        /// the fields hold the time of the last such record in the array.
        /// </summary>
        public static void GetDataFromLogFile(byte[] bytes, object applicationData)
        {
            try
            {
                // This uses the same bound as the location scan: arrays of 43 bytes or fewer are
                // not scanned at all.
                for (int i = 0; i < bytes.Length - 43; i++)
                {
                    if (bytes[i].ToString() == RECORD_START_FLAG)
                    {
                        //165 -> Record Start Flag
                        if (bytes[i + 1].ToString() == RECORD_LENGTH_63 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_64)
                        {
                            //63, 64 -> Record Length
                            if (bytes[i + 2].ToString() == RECORD_TYPE_1)
                            {
                                //1 -> Record Type
                                List<byte> lstTimeDateBytes = new List<byte>();
                                // The five bytes at offsets 4 to 8 are passed in order, so
                                // byteArray[0] is offset 4 and byteArray[4] is offset 8.
                                lstTimeDateBytes.Add(bytes[i + 4]);
                                lstTimeDateBytes.Add(bytes[i + 5]);
                                lstTimeDateBytes.Add(bytes[i + 6]);
                                lstTimeDateBytes.Add(bytes[i + 7]);
                                lstTimeDateBytes.Add(bytes[i + 8]);
                                DecodeDateTime(lstTimeDateBytes.ToArray());
                            }
                        }
                        else if (bytes[i + 1].ToString() == "11" && bytes[i + 2].ToString() == "10")
                        {
                            //11 11 10 –  CCM winds data
                            List<byte> lstWindTimeBytes = new List<byte>() { bytes[i + 4], bytes[i + 5], bytes[i + 6], bytes[i + 7], bytes[i + 8] };
                            DateTime windBinaryDate = DateTime.FromBinary(BitConverter.ToInt32(lstWindTimeBytes.ToArray(), 0));
                            long windMilliseconds = BitConverter.ToInt32(lstWindTimeBytes.ToArray(), 0);
                            DateTime windDate = new DateTime(1980, 1, 1).AddMilliseconds(windMilliseconds);
                            string windFlags = BitConverter.ToString(new List<byte>() { bytes[i + 8] }.ToArray(), 0);
                            float windValue = BitConverter.ToSingle(new List<byte>() { bytes[i + 25], bytes[i + 26], bytes[i + 27], bytes[i + 28] }.ToArray(), 0);
                        }
                        else if (
                            (bytes[i + 1].ToString() == "27" && bytes[i + 2].ToString() == "11") ||
                            (bytes[i + 1].ToString() == "6" && bytes[i + 2].ToString() == "20") ||
                            (bytes[i + 1].ToString() == "10" && bytes[i + 2].ToString() == "30") ||
                            (bytes[i + 1].ToString() == "16" && bytes[i + 2].ToString() == "31") ||
                            (bytes[i + 1].ToString() == "9" && bytes[i + 2].ToString() == "32") ||
                            (bytes[i + 1].ToString() == "X" && bytes[i + 2].ToString() == "33") ||
                            (bytes[i + 1].ToString() == "X" && bytes[i + 2].ToString() == "36") ||
                            (bytes[i + 1].ToString() == "30" && bytes[i + 2].ToString() == "37") ||
                            (bytes[i + 1].ToString() == "47" && bytes[i + 2].ToString() == "38") ||
                            (bytes[i + 1].ToString() == "8" && bytes[i + 2].ToString() == "42") ||
                            (bytes[i + 1].ToString() == "12" && bytes[i + 2].ToString() == "43") ||
                            (bytes[i + 1].ToString() == "12" && bytes[i + 2].ToString() == "45") ||
                            (bytes[i + 1].ToString() == "43" && bytes[i + 2].ToString() == "46") ||
                            (bytes[i + 1].ToString() == "12" && bytes[i + 2].ToString() == "47") ||
                            (bytes[i + 1].ToString() == "10" && bytes[i + 2].ToString() == "50") ||
                            (bytes[i + 1].ToString() == "25" && bytes[i + 2].ToString() == "52") ||
                            (bytes[i + 1].ToString() == "20" && bytes[i + 2].ToString() == "56") ||
                            (bytes[i + 1].ToString() == "26+" && bytes[i + 2].ToString() == "60") ||
                            (bytes[i + 1].ToString() == "26+" && bytes[i + 2].ToString() == "61") ||
                            (bytes[i + 1].ToString() == "43" && bytes[i + 2].ToString() == "100") ||
                            (bytes[i + 1].ToString() == "13" && bytes[i + 2].ToString() == "110") ||
                            (bytes[i + 1].ToString() == "21" && bytes[i + 2].ToString() == "120") ||
                            (bytes[i + 1].ToString() == "52" && bytes[i + 2].ToString() == "120") ||
                            (bytes[i + 1].ToString() == "23" && bytes[i + 2].ToString() == "140") ||
                            (bytes[i + 1].ToString() == "5+" && bytes[i + 2].ToString() == "151") ||
                            (bytes[i + 1].ToString() == "42" && bytes[i + 2].ToString() == "152")
                            )
                        {
                            //27 27 11 - Weather message input
                            //06 06 20 - Mem stat
                            //10 10 30 - Control Record Length
                            //16 16 31 - Control Tank Mix
                            //09 09 32 - Control GPS (Stratus only)
                            //32 32 33 - Control Scale
                            //32 32 36 - Control Audio Alarm
                            //30 30 37 - Control Go/NoGo
                            //47 47 38 - Control Lat/Lon (MIL 188 Option only)
                            //08 08 42 - GPS Setup
                            //12 12 43 - Fentenor Stratux
                            //12 12 45 - ground system speed
                            //43 43 46 - Routing system GPS
                            //12 12 47 - synthetic aircraft speed (UTM units)
                            //10 10 50 - SWTH_PRO Opera (paintjob)
                            //25 25 52 - Ground Target Track
                            //20 20 56 - Pattern Operation Record
                            //26+ 26+ 60 - CM3000 Weather Station Data
                            //26+ 26+ 61 - WeatherXTreme Weather Station Data
                            //43 43 100 - FENTENOR Raven Body
                            //13 13 110 - Yamaha Unit Opera
                            //21, 52 21, 52 120 - GPS Stamp
                            //23 23 140 – ALPHA Auto Boom
                            //5+ 5+ 151 - External GPS
                            //42 42 152 - SQM GPS
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Reads the same type-1 records as GetLatLongFromLogFile, but only lengths 63 and 64, with
        /// no fit check, and it also reads altitude. Each matching record always yields one entry,
        /// because the values are decoded without a guard.
        /// </summary>
        public static List<LocationTest> GetDataFromLogFileTest(string id, string logId, byte[] bytes)
        {
            List<LocationTest> lstLocations = new List<LocationTest>();

            try
            {
                for (int i = 0; i < bytes.Length - 43; i++)
                {
                    if (bytes[i].ToString() == RECORD_START_FLAG)
                    {
                        //165 -> Record Start Flag
                        if (bytes[i + 1].ToString() == RECORD_LENGTH_63 ||
                            bytes[i + 1].ToString() == RECORD_LENGTH_64)
                        {
                            //63, 64 -> Record Length
                            if (bytes[i + 2].ToString() == RECORD_TYPE_1)
                            {
                                //1 -> Record Type
                                double dblLat = BitConverter.ToDouble(new List<byte>() { bytes[i + 9], bytes[i + 10], bytes[i + 11], bytes[i + 12], bytes[i + 13], bytes[i + 14], bytes[i + 15], bytes[i + 16] }.ToArray(), 0);
                                double dblLng = BitConverter.ToDouble(new List<byte>() { bytes[i + 17], bytes[i + 18], bytes[i + 19], bytes[i + 20], bytes[i + 21], bytes[i + 22], bytes[i + 23], bytes[i + 24] }.ToArray(), 0);
                                // Only a byte value of 2 at offset 42 sets SprayOn, as in the
                                // location methods.
                                bool isSpray = bytes[i + 42].ToString() == "2" ? true : false;
                                // Altitude is the four-byte float at offsets 25 to 28.
                                float dblAltitude = BitConverter.ToSingle(new List<byte>() { bytes[i + 25], bytes[i + 26], bytes[i + 27], bytes[i + 28] }.ToArray(), 0);
                                // The speed float at offsets 29 to 32 is multiplied by 3.6. For
                                // example, a raw 10.0 becomes 36.0, whereas GetLatLongFromLogFile
                                // stores the raw value.
                                double dblSpeed = BitConverter.ToSingle(new List<byte>() { bytes[i + 29], bytes[i + 30], bytes[i + 31], bytes[i + 32] }.ToArray(), 0) * 3.6;

                                lstLocations.Add(new LocationTest()
                                {
                                    id = id,
                                    LogId = logId,
                                    Lat = dblLat,
                                    Lng = dblLng,
                                    SprayOn = isSpray,
                                    Speed = dblSpeed,
                                    Altitude = dblAltitude
                                });
                            }
                        }
                    }
                }
            }
            catch (Exception objException)
            {
                throw objException;
            }

            return lstLocations;
        }

        /// <summary>
        /// Unpacks a bit-packed timestamp from exactly five bytes into the static fields,
        /// normalizes them, and then builds a DateTime from them. An array shorter than five bytes
        /// throws IndexOutOfRangeException.
        /// </summary>
        private static void DecodeDateTime(byte[] byteArray)
        {
            try
            {
                // Each value is the byte's own number, from 0 to 255. val1 holds the low year
                // nibble and the month; val5 holds the high year bits and the day; val4 and val3
                // hold the hour and minute; val3 and val2 hold the seconds.
                int val1 = int.Parse(byteArray[0].ToString());
                int val2 = int.Parse(byteArray[1].ToString());
                int val3 = int.Parse(byteArray[2].ToString());
                int val4 = int.Parse(byteArray[3].ToString());
                int val5 = int.Parse(byteArray[4].ToString());

                //ND:5, Month:4
                //ND(0-4):5, Month(0-3):4
                //Years starting drift corrected from 1993
                //Years correction so they don't drift away from actual date
                mYear = (((val1 & 240) >> 4) +
                (((val5 & 224) >> 1)) + 1993);

                //If logfile is old then it could start with some low number like 2
                //in that case there can be bigger offset in the future - correct it
                if ((mYear >= 1993) & (mYear <= 2008))
                {
                    // Raw years of 1993 to 2008 occur only when the top three bits of val5 are
                    // zero. Such years are moved forward in steps of 16 to land near the current
                    // year, without going past it. For example, in 2030, (37 >> 4) & 7 = 2, so
                    // 2000 + 32 = 2032 is too late; the shift drops to 1, giving 2016. The result
                    // depends on the system clock.
                    int iYear = DateTime.Now.Year;
                    int yearShiftConst = (iYear - 1993) >> 4 & 0x07;
                    // This steps back one 16-year block if the shifted year would fall after the
                    // current year.
                    if (mYear + (yearShiftConst << 4) > iYear)
                        yearShiftConst = yearShiftConst - 1;
                    mYear = mYear + (yearShiftConst << 4);
                }

                // The month is the low nibble of val1, so it ranges from 0 to 15. For example,
                // val1 = 0x35 gives month 5, and its high nibble 3 adds 3 to the year.
                mMonth = (val1 & 15);
                // The day is the low five bits of val5, from 0 to 31. For example, val5 = 0x2A
                // gives day 10, and its top bits 32 >> 1 = 16 add to the year, so with val1 = 0x35
                // the year is 3 + 16 + 1993 = 2012.
                mDay = (val5 & 31);
                // The hour is bits 3 to 7 of val4, from 0 to 31; values of 24 and above are
                // carried into the day by Normalize.
                mHour = ((val4 >> 3) & 31);
                // The minute joins the low three bits of val4 (as 8, 16 and 32) with the top three
                // bits of val3. For example, val4 = 0x05 and val3 = 0x40 give 40 + 2 = 42.
                mMinute = (((val4 << 3) & 56) + ((val3 >> 5) & 7));
                // The seconds are val3's low bits shifted up one, plus the top bit of val2, plus
                // val2's low seven bits as hundredths. Convert.ToInt32 rounds half to even, so
                // val3 = 0x0A and val2 = 0xB2 give 20 + 1 + 0.50 = 21.5, which becomes 22.
                mSecond = Convert.ToInt32(((val3 << 1) & 126) + ((val2 >> 7) & 1) + ((val2 & 127) / 100.0));

                // This must run before the DateTime is built, because raw seconds, minutes and
                // hours can exceed their ranges.
                Normalize();

                // Construction throws ArgumentOutOfRangeException if the fields are still invalid,
                // for example a day of 0, and the exception goes to the caller.
                var newDate = new DateTime(mYear, mMonth, mDay, mHour, mMinute, mSecond);
            }
            catch (Exception objException)
            {
                throw objException;
            }
        }

        /// <summary>
        /// Carries overflow upward in place: seconds to minutes, minutes to hours, hours to days,
        /// then days to months and months to years, using the static fields.
        /// </summary>
        static void Normalize()
        {
            int n;
            // Floor division means negative values borrow from the next unit. For example, 61
            // seconds becomes 1 second plus 1 minute, and -1 second becomes 59 seconds minus 1
            // minute.
            if (mSecond < 0 | mSecond >= 60)
            {
                n = (int)Math.Floor(((double)mSecond) / 60);
                mSecond -= 60 * n;
                mMinute += n;
            }
            if (mMinute < 0 | mMinute >= 60)
            {
                n = (int)Math.Floor(((double)mMinute) / 60);
                mMinute -= 60 * n;
                mHour += n;
            }
            if (mHour < 0 | mHour >= 24)
            {
                n = (int)Math.Floor(((double)mHour) / 24);
                mHour -= 24 * n;
                mDay += n;
            }

            // Subtracts whole months until the day fits. For example, 31 April becomes 1 May, and
            // 32 December becomes 1 January of the next year. DaysInMonth throws for a month
            // outside 1 to 12, so a raw month of 0 or 13 to 15 fails here. A day of 0 passes
            // through unchanged.
            if (mDay >= 0)
            {
                n = DateTime.DaysInMonth(mYear, mMonth);
                while (mDay > n)
                {
                    mDay -= n;
                    mMonth++;
                    if (mMonth > 12)
                    {
                        mMonth -= 12;
                        mYear++;
                    }
                    n = DateTime.DaysInMonth(mYear, mMonth);
                }
            }

            // This brings the month into the range 1 to 12, adjusting the year. It is only reached
            // with a month that DaysInMonth accepted, or when the day was negative.
            while (mMonth < 1)
            {
                mMonth += 12;
                mYear--;
            }
            while (mMonth > 12)
            {
                mMonth -= 12;
                mYear++;
            }
        }
    }

    /// <summary>
    /// One position sample from GetDataFromLogFileTest. Speed is already scaled by 3.6, and
    /// Altitude comes from offsets 25 to 28.
    /// </summary>
    public class LocationTest
    {
        public string id { get; set; }
        public string LogId { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public bool SprayOn { get; set; }
        public double Speed { get; set; }
        public double Altitude { get; set; }
    }

    /// <summary>
    /// Groups the route of one aircraft. The list starts empty, so callers can add to it without a
    /// null check.
    /// </summary>
    public class MapObject
    {
        public Guid CompanyId { get; set; }
        public Guid AircraftId { get; set; }
        public List<Location> AircraftRouteList { get; set; } = new List<Location>();
    }

    /// <summary>
    /// Groups aircraft markers and KML address strings for one company and aircraft; both lists
    /// start empty.
    /// </summary>
    public class MapObject2
    {
        public Guid CompanyId { get; set; }
        public Guid AircraftId { get; set; }
        public List<AircraftMarker> AircraftMarkerList { get; set; } = new List<AircraftMarker>();
        public List<string> KmlUrlList { get; set; } = new List<string>();
    }

    /// <summary>
    /// Keeps job and aircraft markers, with their KML strings, in separate lists that all start
    /// empty.
    /// </summary>
    public class MapObject3
    {
        public Guid CompanyId { get; set; }
        public Guid AircraftId { get; set; }
        public List<LocationMarker> JobMarkerList { get; set; } = new List<LocationMarker>();
        public List<string> JobKmlList { get; set; } = new List<string>();
        public List<AircraftMarker> AircraftMarkerList { get; set; } = new List<AircraftMarker>();
        public List<string> AircraftKmlList { get; set; } = new List<string>();
    }

    /// <summary>
    /// Same layout as MapObject3, except the aircraft KML entries are AircraftKml objects rather
    /// than strings.
    /// </summary>
    public class MapObject4
    {
        public Guid CompanyId { get; set; }
        public Guid AircraftId { get; set; }
        public List<LocationMarker> JobMarkerList { get; set; } = new List<LocationMarker>();
        public List<string> JobKmlList { get; set; } = new List<string>();
        public List<AircraftMarker> AircraftMarkerList { get; set; } = new List<AircraftMarker>();
        public List<AircraftKml> AircraftKmlList { get; set; } = new List<AircraftKml>();
    }

    /// <summary>
    /// Same lists as MapObject4, keyed by a log data id and name instead of company and aircraft
    /// ids.
    /// </summary>
    public class MapObject5
    {
        public Guid LogDataId { get; set; }
        public string LogDataName { get; set; }
        public List<LocationMarker> JobMarkerList { get; set; } = new List<LocationMarker>();
        public List<string> JobKmlList { get; set; } = new List<string>();
        public List<AircraftMarker> AircraftMarkerList { get; set; } = new List<AircraftMarker>();
        public List<AircraftKml> AircraftKmlList { get; set; } = new List<AircraftKml>();
    }

    public class AircraftMarker
    {
        public string AircraftId { get; set; }
        public string TailNumber { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public object MarkerObject { get; set; }
        public bool IsChanged { get; set; }
    }

    public class LocationMarker
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    /// <summary>
    /// Marked for runtime serialization, which covers the backing fields of these properties,
    /// including the untyped KmlObject.
    /// </summary>
    [Serializable]
    public class AircraftKml
    {
        public string AircraftId { get; set; }
        public int FileCounter { get; set; }
        public string KmlUrl { get; set; }
        public bool IsLast { get; set; }
        public object KmlObject { get; set; }
        public bool IsChanged { get; set; }
    }

    /// <summary>
    /// One position sample from GetLatLongFromLogFile. Speed and Track are float values widened to
    /// double, and both are 0 when not decoded.
    /// </summary>
    public class Location
    {
        public string id { get; set; }
        public string LogId { get; set; }
        public double Lat { get; set; }
        public double Lng { get; set; }
        public bool SprayOn { get; set; }
        public double Track { get; set; }
        public double Speed { get; set; }
    }

    public class PolygonPoint
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
    }

    /// <summary>
    /// The polygon GetJobPolygons emits, which always has at least one point. Name is the jobName
    /// passed to the parser.
    /// </summary>
    public class JobPolygon
    {
        public string Name { get; set; }
        /// <summary>
        /// 0, 1 or 2 for lines containing "inc", "exc" or "open". It stays 0 if no such line is
        /// seen.
        /// </summary>
        public int PolygonType { get; set; }
        public List<PolygonPoint> PolygonPoints { get; set; } = new List<PolygonPoint>();
    }
}
