/*
 * Turns imported job data into an AssignmentData tree that holds one TaskData, which in turn holds
 * one ApplicationData. The source is either a ready list of polygons or a line-oriented job text.
 * The public overloads only fill in defaults (an empty extension, no flex import) and pass on to
 * two builders. The text builder, TransformJobDataToApplicationData, reads the text once, line by
 * line, and the lineType string acts as the parser state that sends each line to polygon, pattern,
 * marker or FDG handling. Polygons, rate units, the FDG table and swathing patterns build up in
 * locals and in appData, and after the read they are checked, serialized into
 * ApplicationDataProfile entries and copied into TmpSwathingList.
 */
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Units;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Fentenor.DataTransformManager
{
    /// <summary>
    /// Holds only static methods and no fields, so calls share no state, may be made in any order
    /// and each call builds its own new objects.
    /// </summary>
    public class JobTransformClass
    {
        /// <summary>
        /// Create a new assignment data entity from a list of polygons (Shapefile).
        /// </summary>
        public static AssignmentData CreateAssignmentDataFromShapefileData(Guid jobId, string jobName, List<Polygon> polygonList)
        {
            // An empty extension makes the four-argument overload derive the extension from
            // jobName instead, so callers that have no separate extension can rely on the name.
            return CreateAssignmentDataFromShapefileData(jobId, jobName, polygonList, string.Empty);
        }

        /// <summary>
        /// Create a new assignment data entity from a list of polygons (Shapefile).
        /// </summary>
        public static AssignmentData CreateAssignmentDataFromShapefileData(Guid jobId, string jobName, List<Polygon> polygonList, string extension)
        {
            // The stripped name is reused as the name of the assignment, the application and the
            // task, so all three levels show the same text for one import.
            var noExtensionJobName = jobName.NoExtensionFalconJob();
            // Only a null or empty extension is derived from jobName. Any other value the caller
            // gives is kept exactly as passed and ends up in the application's Notes.
            if (string.IsNullOrEmpty(extension))
                extension = Model.Extensions.GetFileExtension(jobName);

            // JobId links the new assignment back to the job it was built from. The polygon list
            // is not read until the application is built below.
            var assignmentData = new AssignmentData
            {
                Name = noExtensionJobName,
                JobId = jobId
            };

            // Any exception raised while building is thrown on to the caller, so a failed call
            // returns no assignment at all rather than a half-filled one.
            try
            {
                // Notes carries the file extension rather than free text, the same use the
                // job-text path makes of it, and LogList starts empty for both builders.
                var appData = new ApplicationData
                {
                    Name = noExtensionJobName,
                    Notes = extension,
                    LogList = new List<LogData>(),
                    PolygonList = polygonList
                };

                // With an empty polygon list the application gets neither a serialized polygon
                // profile nor an active-polygon list, but the task and the assignment are still
                // built and returned.
                if (appData.PolygonList.Count > 0)
                {
                    // The polygons are held twice: as PolygonList and as a serialized
                    // ApplicationDataList profile. The job-text builder adds the same profile
                    // after its read, so both import paths produce the same shape.
                    appData.ApplicationDataProfileList.Add(new ApplicationDataProfile
                    {
                        ProfileType = E_ApplicationDataProfileType.ApplicationDataList,
                        SerializedData = appData.PolygonList.ToBinaryString()
                    });

                    // TmpActivePolys lists the Id of each polygon in list order, so every polygon
                    // given by the caller starts out active.
                    appData.TmpActivePolys = appData.PolygonList.Select(a => a.Id).ToList();
                }

                // Whatever the number of polygons, the assignment always receives exactly one
                // task, and that task exactly one application.
                var taskData = new TaskData { Name = noExtensionJobName };
                taskData.ApplicationList.Add(appData);

                assignmentData.TaskList.Add(taskData);
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return assignmentData;
        }

        /// <summary>
        /// Create a new assignment data entity from a FalconJob data file.
        /// </summary>
        public static AssignmentData CreateAssignmentDataFromJobDataFile(Job jobData)
        {
            // Uses an empty extension, which the worker overload later replaces with the extension
            // derived from the job name.
            return CreateAssignmentDataFromJobDataFile(jobData, string.Empty);
        }

        /// <summary>
        /// Create a new assignment data entity from a FalconJob data file.
        /// </summary>
        public static AssignmentData CreateAssignmentDataFromJobDataFile(Job jobData, string extension)
        {
            // Uses no flex import, so back-to-back, back-to-back-skip and quicktrack_x patterns
            // keep their own pattern type instead of being wrapped as Flexible.
            return CreateAssignmentDataFromJobDataFile(jobData, extension, false);
        }

        /// <summary>
        /// Create a new assignment data entity from a FalconJob data file.
        /// </summary>
        public static AssignmentData CreateAssignmentDataFromJobDataFile(Job jobData, bool importAsFlex)
        {
            // Uses an empty extension, which the worker overload replaces with the one derived
            // from the job name.
            return CreateAssignmentDataFromJobDataFile(jobData, string.Empty, importAsFlex);
        }

        /// <summary>
        /// Create a new assignment data entity from a FalconJob data file.
        /// </summary>
        public static AssignmentData CreateAssignmentDataFromJobDataFile(Job jobData, string extension, bool importAsFlex)
        {
            //create assignment data
            var assignmentData = new AssignmentData
            {
                JobId = jobData.Id
            };

            // Unlike the polygon-list builder, the name handling here sits inside the try, so a
            // failure while deriving names is rethrown the same way as a failure in the text
            // parser.
            try
            {
                // JobName supplies both the display name used at all three levels and, when the
                // caller gives none, the extension.
                var noExtensionJobName = jobData.JobName.NoExtensionFalconJob();
                if (string.IsNullOrEmpty(extension))
                    extension = Model.Extensions.GetFileExtension(jobData.JobName);

                var taskData = new TaskData();

                // JobData is the text that gets parsed. JobData1 is not parsed at all; it is only
                // stored as PMDData on the new application.
                var appData = TransformJobDataToApplicationData(jobData.JobData, jobData.JobData1, importAsFlex);
                // Name and Notes are set after the transform because the parser only receives the
                // two text fields and never sees the job name.
                appData.Name = noExtensionJobName;
                appData.Notes = extension;

                taskData.Name = noExtensionJobName;
                taskData.ApplicationList.Add(appData);

                // The assignment name is set only after the application was built, so it always
                // matches the task and application names.
                assignmentData.Name = noExtensionJobName;
                assignmentData.TaskList.Add(taskData);
            }
            catch (Exception exc)
            {
                throw exc;
            }

            return assignmentData;
        }

        /// <summary>
        /// Convert an Falcon Job file into the fleet manager ApplicationData equivalent.
        /// </summary>
        private static ApplicationData TransformJobDataToApplicationData(string jobData, string jobData1, bool importAsFlex)
        {
            //convert falcon job into application data
            var appData = new ApplicationData
            {
                LogList = new List<LogData>(),
                PMDData = jobData1
            };

            // Every local below is parser state that lives for one call. A malformed number that
            // reaches a Convert call throws, lands in the catch and is rethrown, so one bad line
            // aborts the whole import.
            try
            {
                // lineType is the parser state. It is "pol", "pat", "mar" or "FDG" after the
                // matching header line, and empty once a block was finished or rejected; while it
                // is empty, plain data lines are ignored until the next header.
                var jobDataString = string.Empty;
                var lineType = string.Empty;
                var polyName = string.Empty;
                // polygon is the polygon being filled. It is committed to PolygonList only when
                // the next ".pol" header arrives or the text ends, and it may be dropped at that
                // point.
                var polygon = new Polygon();
                var polyPoint = new PolygonPoint();
                // polyNumber counts polygons closed so far, including ones later dropped for being
                // open or flat. polyPointNumber is the index the next accepted point of the
                // current polygon receives.
                var polyNumber = 0;
                var polyPointNumber = 0;
                // finalPoly holds a copy of the current polygon's first point. At commit time it
                // is appended to close the ring whenever the last point differs from the first.
                var finalPoly = new PolygonPoint();
                var fdgFileUnitsString = string.Empty;
                // fdgLineCount is the position inside an FDG block, from 0 to 13, and chooses
                // which single field the next line must hold.
                var fdgLineCount = 0;
                // fdgPatCount is the index of the current pattern in swathingList. Starting at -1
                // means the first accepted ".pat" header yields index 0.
                var fdgPatCount = -1;
                // fdgBoolValue alternates inside the FDG rate table: true expects a rate line, and
                // false expects the level line that completes the pair.
                var fdgBoolValue = true;
                // fdgPRLCount is the number of rate/level pairs the FDG block declares. It stays
                // -1 until the count line is read.
                var fdgPRLCount = -1;
                // fdgPRRate holds an already converted rate until its level line arrives and the
                // pair can be built.
                var fdgPRRate = 0.0D;
                var fdgPRLevel = 0;
                // Holds one Swathing per accepted ".pat" header. Its index equals fdgPatCount and
                // lines up with the entries of multiABLinesTemp and tFieldsTemp.
                var swathingList = new List<Swathing>();

                // Marker points of the current pattern. Each is replaced by its marker line and
                // only read once a B or C line completes the pattern.
                var markerPointA = new MarkerPoint();
                var markerPointB = new MarkerPoint();
                var markerPointC = new MarkerPoint();

                // These flags record which parts of the current pattern have been read. All of
                // them are cleared on every ".pat" header, so no value carries over from the
                // previous pattern.
                var patternGood = false;
                var patternDirectionSet = false;
                var patternWidthSet = false;
                var patternOffsetSet = false;
                var markerPointASet = false;
                var markerPointBSet = false;
                var markerPointCSet = false;

                // multiABLines is the field index of the current A/B pair in a multi back-to-back
                // pattern, and -1 before that pattern's first A line.
                var multiABLines = -1;
                // These hold each pattern's declared "ablines" and "tfields" values, or -1 when
                // none was given. At the end both must equal the number of fields actually built
                // for a multi pattern to be kept.
                var multiABLinesTemp = new List<int>();
                var tFieldsTemp = new List<int>();
                // offset is the sideways shift of a pattern's base line. It is kept in the unit
                // that a value tagged "m" is given in.
                var offset = 0.0D;
                // current is the last direction keyword read. Multi back-to-back fields take their
                // direction from it when their B marker is read.
                var current = E_PatternDirection.Right;
                // Set by the units line of an FDG block. It affects only the FDG speed and FDG
                // rates; polygon rates use FileWithEnglishUnits, which is set by the rate unit
                // lines.
                var fileIsUsingUSUnits = true;

                // Latitude and Longitude are scratch values reused for every marker line:
                // UserValue is set from the line and then handed to the MarkerPoint constructor.
                var Latitude = new SLDouble("Latitude", 0, E_ValueUnitTypes.Degrees, E_ValueLimitType.First, E_ValueLimitType.Second, Double.NegativeInfinity, Double.PositiveInfinity, 0.25, E_FormatSpecifiers.f7, Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.Default, Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.Default);
                var Longitude = new SLDouble("Longitude", 0, E_ValueUnitTypes.Degrees, E_ValueLimitType.First, E_ValueLimitType.Second, Double.NegativeInfinity, Double.PositiveInfinity, 0.25, E_FormatSpecifiers.f7, Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.Default, Double.MinValue, Double.MaxValue, 0, E_FormatSpecifiers.Default);

                // With null or empty text nothing is parsed, but the steps after the loop still
                // run, so the result still carries a Product profile.
                if (!string.IsNullOrEmpty(jobData))
                {
                    var reader = new StringReader(jobData);
                    // ReadLine returns null after the last line, including a last line that has no
                    // line break.
                    while ((jobDataString = reader.ReadLine()) != null)
                    {
                        // Header keywords are found by case-insensitive substring and tested in
                        // this order, with the first match winning. Any line that contains ".pol",
                        // ".pat", ".mar", a unit phrase, "inc", "exc", "open" or "fdg" is handled
                        // as that keyword, even inside another block. Only lines that match none
                        // of these reach the lineType branches below.
                        if (jobDataString.ToLower().Contains(".pol"))
                        {
                            // A new ".pol" header closes the polygon in progress. A polygon with
                            // no points is not committed; it just takes the name from this header.
                            if (polygon.PolygonPoints.Count > 0)
                            {
                                // The ring is closed by exact coordinate comparison. For points
                                // P0, P1 and P2 where P2 differs from P0, the copy of P0 is
                                // appended with index 3, giving four points.
                                if (!((polygon.PolygonPoints[0].Location.Latitude == polygon.PolygonPoints[polygon.PolygonPoints.Count - 1].Location.Latitude) && (polygon.PolygonPoints[0].Location.Longitude == polygon.PolygonPoints[polygon.PolygonPoints.Count - 1].Location.Longitude)))
                                {
                                    finalPoly.Index = polyPointNumber;
                                    polygon.PolygonPoints.Add(finalPoly);
                                }

                                // Open polygons skip SetPolygonPoints and are never added below,
                                // so an "open" line effectively discards the polygon it belongs
                                // to.
                                if (polygon.PolygonType != E_PolygonType.Open)
                                    polygon.SetPolygonPoints(polygon.PolygonPoints);

                                // A polygon is kept only when it is not Open and its PolyArea is
                                // positive. Zero-area rings are dropped without any log entry.
                                if ((polygon.PolygonType != E_PolygonType.Open) && (polygon.PolyArea.Value > 0.0))
                                {
                                    appData.PolygonList.Add(polygon);
                                }

                                // The replacement takes polyNumber as its Index before the
                                // increment. So the second polygon gets 0 and the third gets 1,
                                // while the first keeps whatever Index a new Polygon starts with.
                                // polyNumber grows even when the committed polygon was dropped.
                                polygon = new Polygon { Index = polyNumber };
                                polyNumber++;
                                polyPointNumber = 0;
                            }

                            // Only ".POL" and ".pol" are removed, so a mixed-case suffix such as
                            // ".Pol" stays in the name.
                            polyName = jobDataString.Replace(".POL", string.Empty).Replace(".pol", string.Empty).Trim();

                            // A name written twice collapses to one copy: "North North.POL"
                            // becomes "North North", splits into two equal tokens and ends as
                            // "North". The comparison is case-sensitive, so "North north" stays
                            // whole.
                            var tokensPolyName = polyName.Split(' ');
                            if ((tokensPolyName.Length == 2) && (string.Compare(tokensPolyName[0], tokensPolyName[1]) == 0))
                                polyName = tokensPolyName[0];

                            // A header without a name gets a number built from polyNumber. For
                            // example, the first polygon of the text is named "1".
                            if (polyName.Length > 0)
                                polygon.Name = polyName;
                            else
                                polygon.Name = (polyNumber + 1).ToString();

                            // The new name is compared case-sensitively and only with polygons
                            // already committed to PolygonList, so a dropped polygon never blocks
                            // a name.
                            var found = false;
                            foreach (var polygon1 in appData.PolygonList)
                            {
                                if (polygon.Name.Equals(polygon1.Name))
                                {
                                    found = true;
                                    break;
                                }
                            }

                            // A clash takes the lowest free numeric suffix: with "A" and "A-1"
                            // already listed, a new "A" becomes "A-2".
                            var duplicateNumber = 0;
                            if (found == true)
                            {
                                while (found == true)
                                {
                                    duplicateNumber++;
                                    var newPolyName = polygon.Name + "-" + duplicateNumber;

                                    found = false;
                                    foreach (var polygon1 in appData.PolygonList)
                                    {
                                        if (newPolyName.Equals(polygon1.Name))
                                        {
                                            found = true;
                                            break;
                                        }
                                    }
                                }

                                polygon.Name = polygon.Name + "-" + duplicateNumber;
                            }

                            // From here on, lines that match no header are read as coordinate
                            // pairs of this polygon.
                            lineType = "pol";
                        }
                        else if (jobDataString.ToLower().Contains(".pat"))
                        {
                            // The header is reduced to its first token and parsed as the pattern
                            // number, so "2.PAT" gives 2. A non-numeric token parses as 0 and is
                            // then rejected.
                            var data = jobDataString.Replace(".PAT", string.Empty).Replace(".pat", string.Empty).Trim();
                            var tokens = data.Split(' ');
                            int.TryParse(tokens[0], out int patNumber);
                            // Pattern numbers must run 1, 2, 3 in order: with fdgPatCount at 0,
                            // only number 2 is accepted. A rejected header adds no entry and
                            // leaves lineType as it was.
                            if ((patNumber - 1) == fdgPatCount + 1)
                            {
                                fdgPatCount++;
                                lineType = "pat";
                                // Adding one entry to each list keeps all three lists indexed by
                                // fdgPatCount, which later code relies on.
                                swathingList.Add(new Swathing());
                                multiABLinesTemp.Add(-1);
                                tFieldsTemp.Add(-1);
                            }

                            // The flags and the offset are cleared even when the header was
                            // rejected.
                            patternGood = false;
                            patternDirectionSet = false;
                            patternWidthSet = false;
                            patternOffsetSet = false;
                            offset = 0.0D;
                            markerPointASet = false;
                            markerPointBSet = false;
                            markerPointCSet = false;
                            multiABLines = -1;
                        }
                        else if (jobDataString.ToLower().Contains(".mar"))
                        {
                            // Lines of a marker block fall into the empty "mar" branch below and
                            // have no effect.
                            lineType = "mar";
                        }
                        else if (jobDataString.ToLower().Contains("us gal / acre"))
                        {
                            // A unit line turns on the prescription data and sets liquid flow with
                            // English units. The text before the phrase is the off-polygon rate.
                            // The flags set here also decide how later "inc" rates are converted.
                            appData.PMHData.PMap = true;
                            appData.PMHData.PMapFlowMode = E_FlowMode.LiquidControl;
                            appData.PMHData.FileWithEnglishUnits = true;

                            // The phrase is removed from the lowered line and the rest is parsed.
                            // Unparsable text parses as 0, which lies inside the accepted range
                            // [0, 1000000), so it stores a rate of 0.
                            fdgFileUnitsString = jobDataString.ToLower().Replace("us gal / acre", string.Empty).Trim();
                            double.TryParse(fdgFileUnitsString, out double converterRate);
                            if ((converterRate >= 0.0D) && (converterRate < 1000000.0D))
                            {
                                // Rates are stored in metric: the English value is divided by
                                // SLDouble.LiquidApplicationRateConversionToEnglish.
                                appData.PMHData.OffPolyLiquidRateMetric = converterRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                            }
                        }
                        else if (jobDataString.ToLower().Contains("litres / hectare"))
                        {
                            // Metric liquid units work like the line above, but the value is
                            // stored unchanged and FileWithEnglishUnits is cleared.
                            appData.PMHData.PMap = true;
                            appData.PMHData.PMapFlowMode = E_FlowMode.LiquidControl;
                            appData.PMHData.FileWithEnglishUnits = false;

                            fdgFileUnitsString = jobDataString.ToLower().Replace("litres / hectare", string.Empty).Trim();
                            double.TryParse(fdgFileUnitsString, out double converterRate);
                            if ((converterRate >= 0.0D) && (converterRate < 1000000.0D))
                            {
                                appData.PMHData.OffPolyLiquidRateMetric = converterRate;
                            }
                        }
                        else if (jobDataString.ToLower().Contains("lbs / acre"))
                        {
                            // English dry units store the off-polygon dry rate after division by
                            // the fixed dry factor used throughout this method, so "50 lbs / acre"
                            // gives about 56.04.
                            appData.PMHData.PMap = true;
                            appData.PMHData.PMapFlowMode = E_FlowMode.DryControl;

                            appData.PMHData.FileWithEnglishUnits = true;

                            fdgFileUnitsString = jobDataString.ToLower().Replace("lbs / acre", string.Empty).Trim();
                            double.TryParse(fdgFileUnitsString, out double converterRate);
                            if ((converterRate >= 0.0D) && (converterRate < 1000000.0D))
                            {
                                appData.PMHData.OffPolyDryRateMetric = converterRate / 0.8921791216005627D;
                            }
                        }
                        else if (jobDataString.ToLower().Contains("kg / hectare"))
                        {
                            // Metric dry units store the value unchanged, with
                            // FileWithEnglishUnits cleared.
                            appData.PMHData.PMap = true;
                            appData.PMHData.PMapFlowMode = E_FlowMode.DryControl;

                            appData.PMHData.FileWithEnglishUnits = false;

                            fdgFileUnitsString = jobDataString.ToLower().Replace("kg / hectare", string.Empty).Trim();
                            double.TryParse(fdgFileUnitsString, out double converterRate);
                            if ((converterRate >= 0.0D) && (converterRate < 1000000.0D))
                            {
                                appData.PMHData.OffPolyDryRateMetric = converterRate;
                            }
                        }
                        else if (jobDataString.ToLower().Contains("inc"))
                        {
                            // The current polygon becomes Include. When a unit line came earlier,
                            // the rest of this line is its in-polygon rate; without one, the
                            // polygon is Include with no rate set.
                            polygon.PolygonType = E_PolygonType.Include;

                            if (appData.PMHData.PMapFlowMode != E_FlowMode.NotSetup)
                            {
                                // Only "inc" and "INC" are removed. Another casing such as "Inc"
                                // leaves letters in the text, which then fails to parse and counts
                                // as 0.
                                fdgFileUnitsString = jobDataString.Replace("inc", string.Empty).Replace("INC", string.Empty).Trim();
                                double.TryParse(fdgFileUnitsString, out double converterRate);

                                // A rate in (0, 1000000) is stored in the dry or liquid field
                                // chosen by the flow mode and converted as the unit line said. For
                                // example, "inc 50" after "lbs / acre" stores about 56.04 as the
                                // dry rate.
                                if ((converterRate > 0.0) && (converterRate < 1000000.0))
                                { 
                                    if (appData.PMHData.PMapFlowMode == E_FlowMode.DryControl)
                                    {
                                        if (appData.PMHData.FileWithEnglishUnits == true)
                                        {
                                            polygon.InPolyDryRateMetric = converterRate / 0.8921791216005627D;
                                        }
                                        else
                                        {
                                            polygon.InPolyDryRateMetric = converterRate;
                                        }
                                    }
                                    else if (appData.PMHData.PMapFlowMode == E_FlowMode.LiquidControl)
                                    {
                                        if (appData.PMHData.FileWithEnglishUnits == true)
                                        {
                                            polygon.InPolyLiquidRateMetric = converterRate / SLDouble.LiquidApplicationRateConversionToEnglish;
                                        }
                                        else
                                        {
                                            polygon.InPolyLiquidRateMetric = converterRate;
                                        }
                                    }
                                }
                                else if (converterRate == 0.0D)
                                {
                                    polygon.PolygonType = E_PolygonType.Exclusion;
                                    polygon.InPolyDryRateMetric = 0;
                                    polygon.InPolyLiquidRateMetric = 0;
                                }
                            }
                        }
                        else if (jobDataString.ToLower().Contains("exc"))
                        {
                            // Exclusion zeroes both in-polygon rates of the polygon being built,
                            // whatever an earlier "inc" line set.
                            polygon.PolygonType = E_PolygonType.Exclusion;
                            polygon.InPolyDryRateMetric = 0;
                            polygon.InPolyLiquidRateMetric = 0;
                        }
                        else if (jobDataString.ToLower().Contains("open"))
                        {
                            // Open polygons are dropped when committed, so their zeroed rates
                            // never reach the result.
                            polygon.PolygonType = E_PolygonType.Open;
                            polygon.InPolyDryRateMetric = 0;
                            polygon.InPolyLiquidRateMetric = 0;
                        }
                        else if (jobDataString.ToLower().Contains("fdg"))
                        {
                            // An FDG block starts, and fdgLineCount 0 means the next line must
                            // hold its first fixed field.
                            lineType = "FDG";
                            fdgLineCount = 0;
                        }
                        else if (lineType.Equals("pol"))
                        {
                            var data = jobDataString.Trim();
                            var tokens = data.Split(' ');
                            if (tokens.Length == 2)
                            {
                                var point = new PolygonPoint
                                {
                                    Index = polyPointNumber,
                                    Location =
                                    {
                                        Latitude = Convert.ToDouble(tokens[0]),
                                        Longitude = Convert.ToDouble(tokens[1])
                                    }
                                };

                                // A point equal to the previous one is skipped and does not use up
                                // an index.
                                if (polygon.PolygonPoints.Count > 0)
                                {
                                    if (!((polygon.PolygonPoints[polygon.PolygonPoints.Count - 1].Location.Latitude == point.Location.Latitude) && (polygon.PolygonPoints[polygon.PolygonPoints.Count - 1].Location.Longitude == point.Location.Longitude)))
                                    {
                                        polygon.PolygonPoints.Add(point);
                                        polyPointNumber++;
                                    }
                                }
                                else
                                {
                                    // The first point starts the ring, and its copy becomes the
                                    // closing point if the polygon ends elsewhere.
                                    polygon.PolygonPoints.Add(point);

                                    finalPoly = new PolygonPoint
                                    {
                                        Location = new LocationPoint
                                        {
                                            Latitude = point.Location.Latitude,
                                            Longitude = point.Location.Longitude
                                        }
                                    };

                                    polyPointNumber++;
                                }
                            }
                        }
                        else if (lineType.Equals("pat"))
                        {
                            // Tabs are removed, and runs of spaces are collapsed by repeating the
                            // replacement until the length stops changing, so "swidth    30"
                            // becomes "swidth 30".
                            jobDataString = jobDataString.Replace("\t", string.Empty).Trim();
                            var potentialTabIssueString = jobDataString.Trim();

                            int tempCount;
                            do
                            {
                                tempCount = potentialTabIssueString.Length;
                                potentialTabIssueString = potentialTabIssueString.Replace("  ", " ");
                            } while (tempCount != potentialTabIssueString.Length);

                            var dataTokens = potentialTabIssueString.Split(' ');
                            // Split returns at least one element for any string, so dataTokens[0]
                            // exists even for an empty line.
                            if (dataTokens.Length > 0)
                            {
                                // The lowered first token is the keyword. Every branch writes to
                                // swathingList[fdgPatCount], which exists because lineType only
                                // becomes "pat" after an accepted header.
                                var dataToken = dataTokens[0].ToLower();
                                // With importAsFlex the pattern is stored as Flexible and the real
                                // type goes into FlexPattern. The same wrapping applies only to
                                // back-to-back-skip and quicktrack_x.
                                if (dataToken.Equals("back_to_back") || dataToken.Equals("back-to-back"))
                                {
                                    if (importAsFlex)
                                    {
                                        swathingList[fdgPatCount].CurrentPattern = E_PatternType.Flexible;
                                        swathingList[fdgPatCount].FlexPattern = E_PatternType.BacktoBack;
                                    }
                                    else
                                    {
                                        swathingList[fdgPatCount].CurrentPattern = E_PatternType.BacktoBack;
                                    }
                                    
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("racetrack"))
                                {
                                    swathingList[fdgPatCount].CurrentPattern = E_PatternType.Racetrack;
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("squeeze"))
                                {
                                    swathingList[fdgPatCount].CurrentPattern = E_PatternType.Squeeze;
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("quick_racetrack") || dataToken.Equals("quick"))
                                {
                                    swathingList[fdgPatCount].CurrentPattern = E_PatternType.QuickRacetrack;
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("rev_racetrack") || dataToken.Equals("reverse_racetrack"))
                                {
                                    swathingList[fdgPatCount].CurrentPattern = E_PatternType.ReverseRacetrack;
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("expand"))
                                {
                                    swathingList[fdgPatCount].CurrentPattern = E_PatternType.Expand;
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("multi-back-to-back"))
                                {
                                    swathingList[fdgPatCount].CurrentPattern = E_PatternType.BacktoBackMulti;
                                    patternGood = true;
                                }
                                else if (dataToken.Equals("back-to-back-skip"))
                                {
                                    if (importAsFlex)
                                    {
                                        swathingList[fdgPatCount].CurrentPattern = E_PatternType.Flexible;
                                        swathingList[fdgPatCount].FlexPattern = E_PatternType.BacktoBackSkip;
                                    }
                                    else
                                    {
                                        swathingList[fdgPatCount].CurrentPattern = E_PatternType.BacktoBackSkip;
                                    }

                                    patternGood = true;
                                }
                                else if (dataToken.Equals("quicktrack_x"))
                                {
                                    if (importAsFlex)
                                    {
                                        swathingList[fdgPatCount].CurrentPattern = E_PatternType.Flexible;
                                        swathingList[fdgPatCount].FlexPattern = E_PatternType.QuickTrackX;
                                    }
                                    else
                                    {
                                        swathingList[fdgPatCount].CurrentPattern = E_PatternType.QuickTrackX;
                                    }

                                    patternGood = true;
                                }
                                else if (dataToken.Equals("right"))
                                {
                                    swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Right;
                                    swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Right;
                                    patternDirectionSet = true;
                                    current = E_PatternDirection.Right;
                                }
                                else if (dataToken.Equals("left"))
                                {
                                    swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Left;
                                    swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Left;
                                    patternDirectionSet = true;
                                    current = E_PatternDirection.Left;
                                }
                                else if (dataToken.Equals("swidth"))
                                {
                                    // Without a unit the width is English and is divided by
                                    // SLDouble.LengthMediumConversionToEnglish; with "m" it is
                                    // used as given. Any other unit, or a width outside (0, 1000),
                                    // leaves patternWidthSet false.
                                    if (dataTokens.Length == 2)
                                    {
                                        var width = Convert.ToDouble(dataTokens[1]);
                                        if ((width > 0.0D) && (width < 1000.0D))
                                        {
                                            swathingList[fdgPatCount].SwathWidth.Value = width / SLDouble.LengthMediumConversionToEnglish;
                                            patternWidthSet = true;
                                        }
                                    }
                                    else if (dataTokens.Length == 3)
                                    {
                                        if (dataTokens[2].ToLower().Equals("m"))
                                        {
                                            var width = Convert.ToDouble(dataTokens[1]);
                                            if ((width > 0.0D) && (width < 1000.0D))
                                            {
                                                swathingList[fdgPatCount].SwathWidth.Value = width;
                                                patternWidthSet = true;
                                            }
                                        }
                                    }
                                }
                                else if (dataToken.Equals("offset"))
                                {
                                    // The offset follows the same unit rule. Without a unit, 0 is
                                    // accepted; with "m", the value must be positive. Either way
                                    // it is applied later only when above 0.
                                    if (dataTokens.Length == 2)
                                    {
                                        var offsetV = Convert.ToDouble(dataTokens[1]);
                                        if ((offsetV >= 0.0D) && (offsetV < 10000.0D))
                                        {
                                            offset = offsetV / SLDouble.LengthMediumConversionToEnglish;
                                            patternOffsetSet = true;
                                        }
                                    }
                                    else if (dataTokens.Length == 3)
                                    {
                                        if (dataTokens[2].ToLower().Equals("m"))
                                        {
                                            var offsetV = Convert.ToDouble(dataTokens[1]);
                                            if ((offsetV > 0.0D) && (offsetV < 10000.0D))
                                            {
                                                offset = offsetV;
                                                patternOffsetSet = true;
                                            }
                                        }
                                    }
                                }
                                else if (dataToken.Equals("ablines"))
                                {
                                    // ablines counts only when the pattern keyword was already
                                    // read as multi-back-to-back, so that keyword has to come
                                    // first. Values from 1 to 9 are kept.
                                    if (dataTokens.Length == 2)
                                    {
                                        if ((swathingList[fdgPatCount].CurrentPattern == E_PatternType.BacktoBackMulti))
                                        {
                                            var abLines = Convert.ToInt32(dataTokens[1]);
                                            if ((abLines >= 1) && (abLines < 10))
                                            {
                                                multiABLinesTemp[fdgPatCount] = abLines;
                                            }
                                        }
                                    }
                                }
                                else if (dataToken.Equals("tfields"))
                                {
                                    // tfields follows the same order rule and the same 1 to 9
                                    // range as ablines.
                                    if (dataTokens.Length == 2)
                                    {
                                        if ((swathingList[fdgPatCount].CurrentPattern == E_PatternType.BacktoBackMulti))
                                        {
                                            var fieldCount = Convert.ToInt32(dataTokens[1]);
                                            if ((fieldCount >= 1) && (fieldCount < 10))
                                            {
                                                tFieldsTemp[fdgPatCount] = fieldCount;
                                            }
                                        }
                                    }
                                }
                                else if (dataToken.Equals("rotation"))
                                {
                                    // rotation accepts only "half" or "full"; anything else leaves
                                    // MultiRotation unchanged.
                                    if (dataTokens.Length == 2)
                                    {
                                        if ((swathingList[fdgPatCount].CurrentPattern == E_PatternType.BacktoBackMulti))
                                        {
                                            if (dataTokens[1].ToLower().Equals("half"))
                                            {
                                                swathingList[fdgPatCount].MultiRotation = E_BackToBackMultiRotation.Half;
                                            }
                                            else if (dataTokens[1].ToLower().Equals("full"))
                                            {
                                                swathingList[fdgPatCount].MultiRotation = E_BackToBackMultiRotation.Full;
                                            }
                                        }
                                    }
                                }
                                else if (!dataToken.Equals("field_width"))
                                {
                                    // Single-field patterns use the A, B and C markers, and any
                                    // other letter is ignored here.
                                    if (swathingList[fdgPatCount].CurrentPattern != E_PatternType.BacktoBackMulti)
                                    {
                                        if (dataToken.Equals("a"))
                                        {
                                            // An A line needs latitude and longitude, and extra
                                            // tokens are ignored.
                                            if (dataTokens.Length >= 3)
                                            {
                                                Latitude.UserValue = Convert.ToDouble(dataTokens[1]);
                                                Longitude.UserValue = Convert.ToDouble(dataTokens[2]);
                                                markerPointA = new MarkerPoint(@"A", Latitude, Longitude);
                                                markerPointASet = true;
                                            }
                                        }
                                        else if (dataToken.Equals("b"))
                                        {
                                            // B completes the two-point patterns listed in the
                                            // switch. For three-point patterns no case matches, so
                                            // B is only recorded and waits for C.
                                            if (dataTokens.Length >= 3)
                                            {
                                                Latitude.UserValue = Convert.ToDouble(dataTokens[1]);
                                                Longitude.UserValue = Convert.ToDouble(dataTokens[2]);
                                                markerPointB = new MarkerPoint(@"B", Latitude, Longitude);
                                                markerPointBSet = true;

                                                switch (swathingList[fdgPatCount].CurrentPattern)
                                                {
                                                    case E_PatternType.BacktoBack:
                                                    case E_PatternType.Expand:
                                                    case E_PatternType.BacktoBackSkip:
                                                    case E_PatternType.QuickTrackX:
                                                    case E_PatternType.Flexible:
                                                        // All four flags must be set. If one is not, the
                                                        // pattern gets no swath line and lineType is
                                                        // cleared, so the rest of its lines are ignored.
                                                        if ((patternGood && markerPointASet && patternWidthSet && patternDirectionSet))
                                                        {
                                                            // Both markers move sideways by offset along the A→B
                                                            // heading plus π/2: a positive distance for Right
                                                            // and a negative one for Left, so the base line
                                                            // keeps its heading.
                                                            if (patternOffsetSet && (offset > 0.0D))
                                                            {
                                                                var currentHeadingRadianTemporary = TrackingData.CalculateHeadingRadFromLatLons(markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value);
                                                                if (swathingList[fdgPatCount].FieldCurrentPatternDirection[0] == E_PatternDirection.Right)
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                                else
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                            }

                                                            // Field 0 starts at swath 0 in the Navigating state,
                                                            // in both the per-field lists and the flat fields,
                                                            // with no planned swaths on either side.
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumber[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumber = 0;
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumberRelative = 0;
                                                            swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                            swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                            swathingList[fdgPatCount].FieldLastPositivePlanned[0] = 0;
                                                            swathingList[fdgPatCount].LastPositivePlanned = 0;
                                                            swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = 0;
                                                            swathingList[fdgPatCount].BeyondPositiveNumber = 0;
                                                            swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                            swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                            swathingList[fdgPatCount].NegativeSelected = false;
                                                            swathingList[fdgPatCount].RepeatFieldIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandLeftIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandRightIndex = 0;
                                                            swathingList[fdgPatCount].FieldSwathState[0] = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].SwathState = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].OddsEvens = E_PatternOddsEvens.Normal;
                                                            // A and B go into both marker lists, and
                                                            // FieldCurrentMarker 1 points at B.
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointA);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointA);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointB);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointB);
                                                            swathingList[fdgPatCount].FieldCurrentMarker[0] = 1;

                                                            // QuickTrackX, whether plain or inside Flexible,
                                                            // starts its near and middle indexes at int.MinValue
                                                            // rather than 0.
                                                            if (swathingList[fdgPatCount].CurrentPattern == E_PatternType.QuickTrackX)
                                                            {
                                                                swathingList[fdgPatCount].NextPatternNearIndex = int.MinValue;
                                                                swathingList[fdgPatCount].NextPatternMiddleIndex = int.MinValue;
                                                                swathingList[fdgPatCount].CurrentQuickTrackXFinalSwath = int.MinValue;
                                                                swathingList[fdgPatCount].CurrentQuickTrackXSwaths = int.MinValue;
                                                            }
                                                            else if (swathingList[fdgPatCount].CurrentPattern == E_PatternType.Flexible)
                                                            {
                                                                swathingList[fdgPatCount].FlexSwathWidthSet = true;

                                                                if (swathingList[fdgPatCount].FlexPattern == E_PatternType.QuickTrackX)
                                                                {
                                                                    swathingList[fdgPatCount].FlexQTXNextNearIndex = int.MinValue;
                                                                    swathingList[fdgPatCount].FlexQTXNextMiddleIndex = int.MinValue;
                                                                }
                                                            }

                                                            if (swathingList[fdgPatCount].FieldCurrentPatternDirection[0] == E_PatternDirection.Right)
                                                            {
                                                                swathingList[fdgPatCount].FieldSwathLines[0].Add(new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned));
                                                                swathingList[fdgPatCount].SwathLines.Add(new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned));
                                                            }
                                                            else
                                                            {
                                                                swathingList[fdgPatCount].FieldSwathLines[0].Add(new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointB.Latitude.Value, markerPointB.Longitude.Value, markerPointA.Latitude.Value, markerPointA.Longitude.Value, E_SwathLineState.Planned));
                                                                swathingList[fdgPatCount].SwathLines.Add(new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointB.Latitude.Value, markerPointB.Longitude.Value, markerPointA.Latitude.Value, markerPointA.Longitude.Value, E_SwathLineState.Planned));
                                                            }

                                                            // After a B line, built or not, lineType is cleared,
                                                            // so later data lines of this pattern are ignored
                                                            // until the next header.
                                                            lineType = string.Empty;
                                                        }
                                                        else
                                                        {
                                                            lineType = string.Empty;
                                                        }

                                                        break;
                                                }
                                            }
                                            else
                                            {
                                                // A B line without coordinates ends the pattern
                                                // block.
                                                lineType = string.Empty;
                                            }
                                        }
                                        else if (dataToken.Equals("c"))
                                        {
                                            // C completes the three-point patterns. Unlike B, it
                                            // needs no direction line, because the side of C
                                            // relative to line A→B decides the direction.
                                            if (dataTokens.Length >= 3)
                                            {
                                                Latitude.UserValue = Convert.ToDouble(dataTokens[1]);
                                                Longitude.UserValue = Convert.ToDouble(dataTokens[2]);
                                                markerPointC = new MarkerPoint(@"C", Latitude, Longitude);
                                                markerPointBSet = true;

                                                if ((patternGood && markerPointASet && markerPointBSet && patternWidthSet))
                                                {
                                                    switch (swathingList[fdgPatCount].CurrentPattern)
                                                    {
                                                        case E_PatternType.Racetrack:
                                                        {
                                                            // The offset sign follows C's side. A positive
                                                            // signed normal distance from C to line A→B shifts
                                                            // both markers by +offset; otherwise they shift by
                                                            // -offset.
                                                            if (patternOffsetSet && (offset > 0.0D))
                                                            {
                                                                var currentHeadingRadianTemporary = TrackingData.CalculateHeadingRadFromLatLons(markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value);

                                                                var normalSlv3 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                                var normal3 = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv3, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                                if (normal3 > 0.0D)
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                                else
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                            }

                                                            // All three markers are stored, and
                                                            // FieldCurrentMarker 2 points at C.
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumber[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumber = 0;
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumberRelative = 0;
                                                            swathingList[fdgPatCount].NegativeSelected = false;
                                                            swathingList[fdgPatCount].RepeatFieldIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandLeftIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandRightIndex = 0;
                                                            swathingList[fdgPatCount].FieldSwathState[0] = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].SwathState = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].OddsEvens = E_PatternOddsEvens.Normal;
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointA);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointA);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointB);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointB);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointC);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointC);
                                                            swathingList[fdgPatCount].FieldCurrentMarker[0] = 2;

                                                            // The distance is measured again after any shift, so
                                                            // the swath count reflects the shifted base line.
                                                            var normalSlv = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                            var normal = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                            // A non-negative distance keeps A→B as the base line
                                                            // with direction Right.
                                                            if (normal >= 0.0D)
                                                            {
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Right;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Right;
                                                                // The swath count is distance over width, rounded
                                                                // half to even: 95 over 20 is 4.75 and gives 5,
                                                                // while 50 over 20 is 2.5 and gives 2.
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                                swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = lastIndex;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                // For Racetrack, near starts at 1, far at lastIndex
                                                                // - 1, and middle at the upper centre. A lastIndex
                                                                // of 5 gives middle 3 with RepeatPatternOdd true; a
                                                                // lastIndex of 4 also gives middle 3, with
                                                                // RepeatPatternOdd false.
                                                                swathingList[fdgPatCount].NextPatternNearIndex = 1;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = lastIndex - 1;
                                                                if ((lastIndex % 2) > 0)
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex + 1) / 2;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                }
                                                                else
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex / 2) + 1;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = false;
                                                                }

                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = swathingList[fdgPatCount].NextPatternMiddleIndex;
                                                            }
                                                            else
                                                            {
                                                                // A negative distance reverses the base line to B→A
                                                                // with direction Left, and the distance is negated
                                                                // so lastIndex stays positive: -95 over 20 gives 5.
                                                                var normalSlv2 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointB.Latitude.Value, markerPointB.Longitude.Value, markerPointA.Latitude.Value, markerPointA.Longitude.Value, E_SwathLineState.Planned);
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv2, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv2);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Left;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Left;
                                                                normal *= -1.0D;
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                                swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = lastIndex;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv2, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                swathingList[fdgPatCount].NextPatternNearIndex = 1;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = lastIndex - 1;
                                                                if ((lastIndex % 2) > 0)
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex + 1) / 2;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                }
                                                                else
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex / 2) + 1;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = false;
                                                                }

                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = swathingList[fdgPatCount].NextPatternMiddleIndex;
                                                            }

                                                            // The pattern is complete, so lineType is cleared
                                                            // and its later lines are ignored.
                                                            lineType = string.Empty;
                                                            break;
                                                        }
                                                        case E_PatternType.Squeeze:
                                                        {
                                                            // Squeeze uses the same offset rule and the same
                                                            // state resets as Racetrack.
                                                            if (patternOffsetSet && (offset > 0.0D))
                                                            {
                                                                var currentHeadingRadianTemporary = TrackingData.CalculateHeadingRadFromLatLons(markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value);

                                                                var normalSlv2 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                                var normal2 = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv2, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                                if (normal2 > 0.0D)
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                                else
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                            }

                                                            swathingList[fdgPatCount].FieldCurrentSwathNumber[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumber = 0;
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumberRelative = 0;
                                                            swathingList[fdgPatCount].NegativeSelected = false;
                                                            swathingList[fdgPatCount].RepeatFieldIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandLeftIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandRightIndex = 0;
                                                            swathingList[fdgPatCount].FieldSwathState[0] = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].SwathState = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].OddsEvens = E_PatternOddsEvens.Normal;
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointA);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointA);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointB);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointB);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointC);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointC);
                                                            swathingList[fdgPatCount].FieldCurrentMarker[0] = 2;

                                                            // Squeeze builds the same lines as Racetrack. The
                                                            // difference is that NextPatternFarIndex starts at
                                                            // lastIndex rather than lastIndex - 1.
                                                            var normalSlv = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                            var normal = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                            if (normal >= 0.0D)
                                                            {
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Right;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Right;
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                                swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = lastIndex;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                swathingList[fdgPatCount].NextPatternNearIndex = 1;
                                                                // For example, a lastIndex of 5 gives near 1, far 5
                                                                // and middle 3.
                                                                swathingList[fdgPatCount].NextPatternFarIndex = lastIndex;
                                                                if ((lastIndex % 2) > 0)
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex + 1) / 2;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                }
                                                                else
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex / 2) + 1;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = false;
                                                                }

                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = swathingList[fdgPatCount].NextPatternMiddleIndex;
                                                            }
                                                            else
                                                            {
                                                                // Mirror of the Right case, with the base line
                                                                // running B→A.
                                                                var normalSlv2 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointB.Latitude.Value, markerPointB.Longitude.Value, markerPointA.Latitude.Value, markerPointA.Longitude.Value, E_SwathLineState.Planned);
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv2, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv2);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Left;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Left;
                                                                normal *= -1.0D;
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].FieldCurrentSwathNumber[0] = 0;
                                                                swathingList[fdgPatCount].CurrentSwathNumber = 0;
                                                                swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[0] = 0;
                                                                swathingList[fdgPatCount].CurrentSwathNumberRelative = 0;
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                                swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = lastIndex;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv2, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                swathingList[fdgPatCount].NextPatternNearIndex = 1;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = lastIndex;
                                                                if ((lastIndex % 2) > 0)
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex + 1) / 2;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                }
                                                                else
                                                                {
                                                                    swathingList[fdgPatCount].NextPatternMiddleIndex = (lastIndex / 2) + 1;
                                                                    swathingList[fdgPatCount].RepeatPatternOdd = false;
                                                                }

                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = swathingList[fdgPatCount].NextPatternMiddleIndex;
                                                            }

                                                            lineType = string.Empty;
                                                            break;
                                                        }
                                                        case E_PatternType.QuickRacetrack:
                                                        {
                                                            // QuickRacetrack uses the same offset rule as
                                                            // Racetrack.
                                                            if (patternOffsetSet && (offset > 0.0D))
                                                            {
                                                                var currentHeadingRadianTemporary = TrackingData.CalculateHeadingRadFromLatLons(markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value);

                                                                var normalSlv3 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                                var normal3 = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv3, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                                if (normal3 > 0.0D)
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                                else
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                            }

                                                            swathingList[fdgPatCount].FieldCurrentSwathNumber[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumber = 0;
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumberRelative = 0;
                                                            swathingList[fdgPatCount].NegativeSelected = false;
                                                            swathingList[fdgPatCount].RepeatFieldIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandLeftIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandRightIndex = 0;
                                                            swathingList[fdgPatCount].FieldSwathState[0] = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].SwathState = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].OddsEvens = E_PatternOddsEvens.Normal;
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointA);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointA);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointB);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointB);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointC);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointC);
                                                            swathingList[fdgPatCount].FieldCurrentMarker[0] = 2;

                                                            var normalSlv = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                            var normal = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                            if (normal >= 0.0D)
                                                            {
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Right;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Right;
                                                                // Only swaths 1 to lastIndex are built, but the
                                                                // final index is twice lastIndex and the middle is
                                                                // lastIndex: 95 over 20 gives lastIndex 5, final 10
                                                                // and middle 5. Far starts at 0, and
                                                                // RepeatPatternOdd is always true.
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = lastIndex * 2;
                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                                swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].NextPatternMiddleIndex = lastIndex;
                                                                swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = lastIndex * 2;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                swathingList[fdgPatCount].NextPatternNearIndex = 1;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = 0;
                                                            }
                                                            else
                                                            {
                                                                // Mirror of the Right case, with the base line
                                                                // running B→A and the distance negated.
                                                                var normalSlv2 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointB.Latitude.Value, markerPointB.Longitude.Value, markerPointA.Latitude.Value, markerPointA.Longitude.Value, E_SwathLineState.Planned);
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv2, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv2);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Left;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Left;
                                                                normal *= -1.0D;
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = lastIndex * 2;
                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = 0;
                                                                swathingList[fdgPatCount].LastNegativePlanned = 0;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = 0;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = 0;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].NextPatternMiddleIndex = lastIndex;
                                                                swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = lastIndex * 2;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv2, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                swathingList[fdgPatCount].NextPatternNearIndex = 1;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = 0;
                                                            }

                                                            lineType = string.Empty;
                                                            break;
                                                        }
                                                        case E_PatternType.ReverseRacetrack:
                                                        {
                                                            // ReverseRacetrack inverts the offset rule: a
                                                            // negative distance shifts by +offset, and any other
                                                            // distance by -offset.
                                                            if (patternOffsetSet && (offset > 0.0D))
                                                            {
                                                                var currentHeadingRadianTemporary = TrackingData.CalculateHeadingRadFromLatLons(markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value);

                                                                var normalSlv2 = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                                var normal2 = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv2, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                                if (normal2 < 0.0D)
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                                else
                                                                {
                                                                    (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                    (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                                }
                                                            }

                                                            swathingList[fdgPatCount].FieldCurrentSwathNumber[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumber = 0;
                                                            swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[0] = 0;
                                                            swathingList[fdgPatCount].CurrentSwathNumberRelative = 0;
                                                            swathingList[fdgPatCount].NegativeSelected = false;
                                                            swathingList[fdgPatCount].RepeatFieldIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandLeftIndex = 0;
                                                            swathingList[fdgPatCount].NextExpandRightIndex = 0;
                                                            swathingList[fdgPatCount].FieldSwathState[0] = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].SwathState = E_SwathState.Navigating;
                                                            swathingList[fdgPatCount].OddsEvens = E_PatternOddsEvens.Normal;
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointA);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointA);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointB);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointB);
                                                            swathingList[fdgPatCount].FieldSwathMarkers[0].Add(markerPointC);
                                                            swathingList[fdgPatCount].SwathMarkers.Add(markerPointC);
                                                            swathingList[fdgPatCount].FieldCurrentMarker[0] = 2;

                                                            var normalSlv = new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned);
                                                            var normal = TrackingData.CalculateNormalDistanceToLineSegmentVincenty(normalSlv, markerPointC.Latitude.Value, markerPointC.Longitude.Value);
                                                            // The base line stays A→B in both branches here, and
                                                            // a distance of 0 or less means Right.
                                                            if (normal <= 0.0D)
                                                            {
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Right;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Right;
                                                                // lastIndex keeps its sign: -95 over 20 gives -5. So
                                                                // ReverseRTInitialCSwath and LastNegativePlanned are
                                                                // -5, while CFieldFinalSwathIndex and
                                                                // LastPositivePlanned are 5.
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].ReverseRTInitialCSwath = lastIndex;
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = -1 * lastIndex;
                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = 0;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastNegativePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = lastIndex;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = -1 * lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = -1 * lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = -1 * lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = -1 * lastIndex;
                                                                swathingList[fdgPatCount].NextPatternMiddleIndex = 1;
                                                                swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = 0;
                                                                // Lines are built on both sides of the base, from 1
                                                                // up to -lastIndex and from -1 down to lastIndex. A
                                                                // lastIndex of -5 yields lines -5 to 5, eleven with
                                                                // the base.
                                                                for (var index = 1; index <= -lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                for (var index = -1; index >= lastIndex; index--)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                // Near starts at lastIndex (for example -5), middle
                                                                // at 1 and far at 0.
                                                                swathingList[fdgPatCount].NextPatternNearIndex = lastIndex;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = 0;
                                                            }
                                                            else
                                                            {
                                                                // A positive distance gives direction Left with the
                                                                // base still A→B. For 95 over 20, lastIndex is 5,
                                                                // the swaths run from -5 to 5, LastNegativePlanned
                                                                // is -5, middle is -1 and near is 5.
                                                                swathingList[fdgPatCount].FieldSwathLinesAdd(normalSlv, 0);
                                                                swathingList[fdgPatCount].SwathLinesAdd(normalSlv);
                                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[0] = E_PatternDirection.Left;
                                                                swathingList[fdgPatCount].CurrentPatternDirection = E_PatternDirection.Left;
                                                                var lastIndex = (int)Math.Round(normal / swathingList[fdgPatCount].SwathWidth.Value, 0);
                                                                swathingList[fdgPatCount].ReverseRTInitialCSwath = lastIndex;
                                                                swathingList[fdgPatCount].CFieldFinalSwathIndex = -1 * lastIndex;
                                                                swathingList[fdgPatCount].CFieldMiddleInitialIndex = 0;
                                                                swathingList[fdgPatCount].FieldLastNegativePlanned[0] = -1 * lastIndex;
                                                                swathingList[fdgPatCount].LastNegativePlanned = -1 * lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[0] = -1 * lastIndex;
                                                                swathingList[fdgPatCount].BeyondNegativeNumber = -1 * lastIndex;
                                                                swathingList[fdgPatCount].FieldLastPositivePlanned[0] = lastIndex;
                                                                swathingList[fdgPatCount].LastPositivePlanned = lastIndex;
                                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[0] = lastIndex;
                                                                swathingList[fdgPatCount].BeyondPositiveNumber = lastIndex;
                                                                swathingList[fdgPatCount].NextPatternMiddleIndex = -1;
                                                                swathingList[fdgPatCount].RepeatPatternOdd = true;
                                                                swathingList[fdgPatCount].FinalCFieldFinalSwath = 0;
                                                                for (var index = 1; index <= lastIndex; index++)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                for (var index = -1; index >= -lastIndex; index--)
                                                                {
                                                                    var temp1 = TrackingData.GenerateParallelLineHaversineVincenty(normalSlv, index * swathingList[fdgPatCount].SwathWidth.Value, true);
                                                                    temp1.Number = index;
                                                                    temp1.Width.Value = swathingList[fdgPatCount].SwathWidth.Value;
                                                                    swathingList[fdgPatCount].FieldSwathLinesAdd(temp1, 0);
                                                                    swathingList[fdgPatCount].SwathLinesAdd(temp1);
                                                                }

                                                                swathingList[fdgPatCount].NextPatternNearIndex = lastIndex;
                                                                swathingList[fdgPatCount].NextPatternFarIndex = 0;
                                                            }

                                                            lineType = string.Empty;
                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // When parts of the pattern were not read, the block
                                                    // ends without building any lines.
                                                    lineType = string.Empty;
                                                }
                                            }
                                            else
                                            {
                                                lineType = string.Empty;
                                            }
                                        }
                                    }
                                    else if ((swathingList[fdgPatCount].CurrentPattern == E_PatternType.BacktoBackMulti) && (dataToken.Equals("a") || dataToken.Equals("c") || dataToken.Equals("e") || dataToken.Equals("g") || dataToken.Equals("i") || dataToken.Equals("k") || dataToken.Equals("m") || dataToken.Equals("o") || dataToken.Equals("q")))
                                    {
                                        if (dataTokens.Length >= 3)
                                        {
                                            // multiABLines counts A markers within the current pattern,
                                            // starting at -1. It is reset at each ".pat" line.
                                            multiABLines++;
                                            // aL is the field number the letter stands for, from 0
                                            // for "a" up to 8 for "q".
                                            var aL = 0;
                                            switch (dataToken)
                                            {
                                                case "a":
                                                    aL = 0;
                                                    break;
                                                case "c":
                                                    aL = 1;
                                                    break;
                                                case "e":
                                                    aL = 2;
                                                    break;
                                                case "g":
                                                    aL = 3;
                                                    break;
                                                case "i":
                                                    aL = 4;
                                                    break;
                                                case "k":
                                                    aL = 5;
                                                    break;
                                                case "m":
                                                    aL = 6;
                                                    break;
                                                case "o":
                                                    aL = 7;
                                                    break;
                                                case "q":
                                                    aL = 8;
                                                    break;

                                            }

                                            // Every A-type line with coordinates advances
                                            // multiABLines, so the letters must come in order. A
                                            // first "c" makes multiABLines 0 but aL 1, and the
                                            // mismatch clears lineType, so the pattern gets no
                                            // fields.
                                            if (aL == multiABLines)
                                            {
                                                Latitude.UserValue = Convert.ToDouble(dataTokens[1]);
                                                Longitude.UserValue = Convert.ToDouble(dataTokens[2]);
                                                // Marker names count from 1, so field 0 gives "A1".
                                                markerPointA = new MarkerPoint(string.Format("A{0}", multiABLines + 1), Latitude, Longitude);
                                                markerPointASet = true;
                                            }
                                            else
                                            {
                                                lineType = string.Empty;
                                            }
                                        }
                                    }
                                    else if ((swathingList[fdgPatCount].CurrentPattern == E_PatternType.BacktoBackMulti) && (dataToken.Equals("b") || dataToken.Equals("d") || dataToken.Equals("f") || dataToken.Equals("h") || dataToken.Equals("j") || dataToken.Equals("l") || dataToken.Equals("n") || dataToken.Equals("p") || dataToken.Equals("r")))
                                    {
                                        // b, d, f and so on up to r are the B markers of fields 0
                                        // to 8. They do not advance multiABLines, so each must
                                        // follow the A of the same field.
                                        var aL = 0;
                                        switch (dataToken)
                                        {
                                            case "b":
                                                aL = 0;
                                                break;
                                            case "d":
                                                aL = 1;
                                                break;
                                            case "f":
                                                aL = 2;
                                                break;
                                            case "h":
                                                aL = 3;
                                                break;
                                            case "j":
                                                aL = 4;
                                                break;
                                            case "l":
                                                aL = 5;
                                                break;
                                            case "n":
                                                aL = 6;
                                                break;
                                            case "p":
                                                aL = 7;
                                                break;
                                            case "r":
                                                aL = 8;
                                                break;
                                        }

                                        if (aL == multiABLines)
                                        {
                                            Latitude.UserValue = Convert.ToDouble(dataTokens[1]);
                                            Longitude.UserValue = Convert.ToDouble(dataTokens[2]);
                                            markerPointB = new MarkerPoint(string.Format("B{0}", multiABLines + 1), Latitude, Longitude);
                                            markerPointBSet = true;

                                            // A field is built only when the pattern keyword, an A
                                            // marker, the width and a direction have been read.
                                            if ((patternGood && markerPointASet && patternWidthSet && patternDirectionSet))
                                            {
                                                // Each per-field list grows by at most one element
                                                // here. A list therefore reaches multiABLines + 1
                                                // elements only when the fields arrive in order and
                                                // every earlier field was built.
                                                if (swathingList[fdgPatCount].FieldSwathState.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldSwathState.Add(E_SwathState.Inactive);

                                                if (swathingList[fdgPatCount].FieldSwathMarkers.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldSwathMarkers.Add(new List<MarkerPoint>());

                                                if (swathingList[fdgPatCount].FieldCurrentMarker.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldCurrentMarker.Add(-1);

                                                if (swathingList[fdgPatCount].FieldSwathLines.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldSwathLines.Add(new List<SwathLine>());

                                                if (swathingList[fdgPatCount].FieldCurrentPatternDirection.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldCurrentPatternDirection.Add(E_PatternDirection.Right);

                                                if (swathingList[fdgPatCount].FieldLeftRightSet.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldLeftRightSet.Add(false);

                                                if (swathingList[fdgPatCount].FieldCurrentSwathNumber.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldCurrentSwathNumber.Add(0);

                                                if (swathingList[fdgPatCount].FieldCurrentSwathNumberRelative.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldCurrentSwathNumberRelative.Add(0);

                                                if (swathingList[fdgPatCount].FieldBeyondPositiveNumber.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldBeyondPositiveNumber.Add(0);

                                                if (swathingList[fdgPatCount].FieldBeyondNegativeNumber.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldBeyondNegativeNumber.Add(0);

                                                if (swathingList[fdgPatCount].FieldLastPositivePlanned.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldLastPositivePlanned.Add(0);

                                                if (swathingList[fdgPatCount].FieldLastNegativePlanned.Count < multiABLines + 1)
                                                    swathingList[fdgPatCount].FieldLastNegativePlanned.Add(0);

                                                // The field's direction is the last direction
                                                // keyword read, so a "left" line between two pairs
                                                // changes only the fields that follow it.
                                                swathingList[fdgPatCount].FieldLeftRightSet[multiABLines] = true;
                                                swathingList[fdgPatCount].FieldCurrentPatternDirection[multiABLines] = current;

                                                // Same sideways offset as for single patterns,
                                                // signed by this field's own direction.
                                                if (patternOffsetSet && (offset > 0.0D))
                                                {
                                                    var currentHeadingRadianTemporary = TrackingData.CalculateHeadingRadFromLatLons(markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value);
                                                    if (swathingList[fdgPatCount].FieldCurrentPatternDirection[multiABLines] == E_PatternDirection.Right)
                                                    {
                                                        (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                        (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                    }
                                                    else
                                                    {
                                                        (markerPointA.Latitude, markerPointA.Longitude) = TrackingData.TrackingShiftVincenty(markerPointA.Latitude.Value, markerPointA.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                        (markerPointB.Latitude, markerPointB.Longitude) = TrackingData.TrackingShiftVincenty(markerPointB.Latitude.Value, markerPointB.Longitude.Value, -offset, currentHeadingRadianTemporary + Math.PI / 2.0);
                                                    }
                                                }

                                                // This field's navigation state starts at swath 0
                                                // and Navigating, with no planned swaths on either
                                                // side.
                                                swathingList[fdgPatCount].FieldCurrentSwathNumber[multiABLines] = 0;
                                                swathingList[fdgPatCount].FieldCurrentSwathNumberRelative[multiABLines] = 0;
                                                swathingList[fdgPatCount].FieldLastNegativePlanned[multiABLines] = 0;
                                                swathingList[fdgPatCount].FieldLastPositivePlanned[multiABLines] = 0;
                                                swathingList[fdgPatCount].FieldBeyondPositiveNumber[multiABLines] = 0;
                                                swathingList[fdgPatCount].FieldBeyondNegativeNumber[multiABLines] = 0;
                                                swathingList[fdgPatCount].NegativeSelected = false;
                                                swathingList[fdgPatCount].RepeatFieldIndex = 0;
                                                swathingList[fdgPatCount].NextExpandLeftIndex = 0;
                                                swathingList[fdgPatCount].NextExpandRightIndex = 0;
                                                swathingList[fdgPatCount].FieldSwathState[multiABLines] = E_SwathState.Navigating;
                                                swathingList[fdgPatCount].OddsEvens = E_PatternOddsEvens.Normal;
                                                swathingList[fdgPatCount].FieldSwathMarkers[multiABLines].Add(markerPointA);
                                                swathingList[fdgPatCount].FieldSwathMarkers[multiABLines].Add(markerPointB);
                                                swathingList[fdgPatCount].FieldCurrentMarker[0] = 1;

                                                // The field's base line goes only into its own
                                                // FieldSwathLines entry, running A→B for Right and
                                                // B→A for Left.
                                                if (swathingList[fdgPatCount].FieldCurrentPatternDirection[multiABLines] == E_PatternDirection.Right)
                                                {
                                                    swathingList[fdgPatCount].FieldSwathLines[multiABLines].Add(new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointA.Latitude.Value, markerPointA.Longitude.Value, markerPointB.Latitude.Value, markerPointB.Longitude.Value, E_SwathLineState.Planned));
                                                }
                                                else
                                                {
                                                    swathingList[fdgPatCount].FieldSwathLines[multiABLines].Add(new SwathLine(0, swathingList[fdgPatCount].SwathWidth, markerPointB.Latitude.Value, markerPointB.Longitude.Value, markerPointA.Latitude.Value, markerPointA.Longitude.Value, E_SwathLineState.Planned));
                                                }

                                                // TotalFields grows with each built field. At the
                                                // end it must match both ablines and tfields for the
                                                // pattern to be kept.
                                                swathingList[fdgPatCount].TotalFields = multiABLines + 1;
                                            }
                                            else
                                            {
                                                // Unlike single patterns, a successful pair keeps
                                                // lineType "pat" so the next pair can follow, while
                                                // an incomplete pair ends the block.
                                                lineType = string.Empty;
                                            }
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                    }
                                }
                            }
                        }
                        else if (lineType.Equals("FDG"))
                        {
                            // An FDG block is a fixed sequence of single-value lines, each checked
                            // against its expected value or range; any mismatch clears lineType
                            // and abandons the rest. The order is "d", "1", unit letter, "0",
                            // speed, gate on, gate off, GPS steps, lead on, lead off, constant
                            // rate, constant level, pair count, pairs, ".end".
                            switch (fdgLineCount)
                            {
                                case 0:
                                    {
                                        // Lines are compared lowercased but not trimmed, so
                                        // surrounding spaces make the check fail.
                                        if (jobDataString.ToLower().Equals("d"))
                                        {
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = "";
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        if (jobDataString.ToLower().Equals("1"))
                                        {
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = "";
                                        }
                                        break;
                                    }
                                case 2:
                                    {
                                        // "e" selects US units for the FDG values and "m" selects
                                        // metric. This choice is separate from the polygon rate
                                        // unit line.
                                        if (jobDataString.ToLower().Equals("e"))
                                        {
                                            fileIsUsingUSUnits = true;
                                            fdgLineCount++;
                                        }
                                        else if (jobDataString.ToLower().Equals("m"))
                                        {
                                            fileIsUsingUSUnits = false;
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 3:
                                    {
                                        if (jobDataString.ToLower().Equals("0"))
                                        {
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 4:
                                    {
                                        // Unparsable text parses as 0 and passes the range check.
                                        // US speeds are divided by
                                        // SLDouble.SpeedFastConversionToEnglish.
                                        float.TryParse(jobDataString, out float baseSpeed);
                                        if ((baseSpeed >= 0.0D) && (baseSpeed <= 1000.0D))
                                        {
                                            if (fileIsUsingUSUnits)
                                            {
                                                appData.PMHData.BaseSpeed.Value = baseSpeed / SLDouble.SpeedFastConversionToEnglish;
                                            }
                                            else
                                            {
                                                appData.PMHData.BaseSpeed.Value = baseSpeed;
                                            }

                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 5:
                                    {
                                        // The gate-on value is checked against 0 to 5000 but not
                                        // stored.
                                        int.TryParse(jobDataString, out int gateOn);
                                        if ((gateOn >= 0) && (gateOn <= 5000))
                                        {
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 6:
                                    {
                                        int.TryParse(jobDataString, out int gateOff);
                                        // Gate off must be exactly 1, and anything else ends the
                                        // block.
                                        if (gateOff == 1)
                                        {
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 7:
                                    {
                                        int.TryParse(jobDataString, out int gpsSteps);
                                        if ((gpsSteps >= 0) && (gpsSteps <= 20))
                                        {
                                            // The step count is doubled and capped at 16: 5 gives
                                            // 10, while 9 gives 18, which is capped to 16.
                                            appData.PMHData.MaxGPSStepsThirtySeconds = gpsSteps * 2;
                                            if (appData.PMHData.MaxGPSStepsThirtySeconds > 16)
                                                appData.PMHData.MaxGPSStepsThirtySeconds = 16;

                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 8:
                                    {
                                        int.TryParse(jobDataString, out int uiEventLeadOn);
                                        if ((uiEventLeadOn >= 0) && (uiEventLeadOn <= 5000))
                                        {
                                            // Lead times are stored as read, with no unit
                                            // conversion.
                                            appData.PMHData.GateEdgeOnLeadTime.Value = uiEventLeadOn;
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 9:
                                    {
                                        int.TryParse(jobDataString, out int uiEventLeadOff);
                                        if ((uiEventLeadOff >= 0) && (uiEventLeadOff <= 5000))
                                        {
                                            appData.PMHData.GateEdgeOffLeadTime.Value = uiEventLeadOff;
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 10:
                                    {
                                        float.TryParse(jobDataString, out float metricCheck);
                                        if ((metricCheck >= 0.0F) && (metricCheck <= 1000.0F))
                                        {
                                            if (fileIsUsingUSUnits)
                                            {
                                                // US constant rates use the same dry factor as
                                                // polygon rates, so 100 gives about 112.09.
                                                appData.PMHData.FDGConstantRate.Value = metricCheck / 0.8921791216005627D;
                                            }
                                            else
                                            {
                                                appData.PMHData.FDGConstantRate.Value = metricCheck;
                                            }

                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 11:
                                    {
                                        int.TryParse(jobDataString, out int constLevel);
                                        // The constant level must lie between 0 and 65535 and is
                                        // stored as read.
                                        if ((constLevel >= 0) && (constLevel <= 65535))
                                        {
                                            appData.PMHData.FDGConstantLevel = constLevel;
                                            fdgLineCount++;
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 12:
                                    {
                                        // An ".end" right after the constant level ends the block
                                        // without a rate table, so FDG_Good stays false.
                                        if (jobDataString.ToLower().Contains(".end"))
                                        {
                                            lineType = string.Empty;
                                            break;
                                        }

                                        // The pair count must be 1 to 20, and a fresh list
                                        // replaces any table left by an earlier block.
                                        int.TryParse(jobDataString, out int prrCountTemp);
                                        if ((prrCountTemp > 0) && (prrCountTemp <= 20))
                                        {
                                            fdgPRLCount = prrCountTemp;
                                            fdgLineCount++;
                                            fdgBoolValue = true;
                                            appData.PMHData.FDG_RateLevelList = new List<FDG_RateLevel>();
                                        }
                                        else
                                        {
                                            lineType = string.Empty;
                                        }
                                        break;
                                    }
                                case 13:
                                    {
                                        if (jobDataString.ToLower().Contains(".end"))
                                        {
                                            // FDG_Good is set only when the number of pairs read
                                            // equals the declared count. Otherwise lineType stays
                                            // "FDG" and later lines are still read as pairs. A
                                            // rate whose level never came is not counted.
                                            if (fdgPRLCount == appData.PMHData.FDG_RateLevelList.Count)
                                            {
                                                appData.PMHData.FDG_Good = true;
                                                lineType = string.Empty;
                                            }

                                            break;
                                        }

                                        if (fdgBoolValue)
                                        {
                                            // Each rate is converted like the constant rate and
                                            // held until its level line arrives.
                                            double.TryParse(jobDataString, out double fdgPRRateTemp);
                                            if ((fdgPRRateTemp >= 0.0D) && (fdgPRRateTemp <= 1000.0D))
                                            {
                                                if (fileIsUsingUSUnits)
                                                {
                                                    fdgPRRate = fdgPRRateTemp / 0.8921791216005627D;
                                                }
                                                else
                                                {
                                                    fdgPRRate = fdgPRRateTemp;
                                                }

                                                fdgBoolValue = false;
                                            }
                                            else
                                            {
                                                lineType = string.Empty;
                                            }
                                        }
                                        else
                                        {
                                            // The level completes a pair with the held rate, and
                                            // fdgBoolValue flips back so the next line is read as
                                            // a rate.
                                            int.TryParse(jobDataString, out int ratevalue);
                                            if ((ratevalue >= 0) && (ratevalue <= 65535))
                                            {
                                                var fdg_RateLevel = new FDG_RateLevel(fdgPRRate, ratevalue);
                                                fdgBoolValue = true;

                                                appData.PMHData.FDG_RateLevelList.Add(fdg_RateLevel);
                                            }
                                            else
                                            {
                                                lineType = string.Empty;
                                            }
                                        }

                                        break;
                                    }
                                // Case 13 never advances fdgLineCount, so no value beyond 13 is
                                // reached.
                                default:
                                    break;
                            }
                        }
                        else if (lineType.Equals("mar"))
                        {
                        }
                    }

                    //add last polygon in if it exists
                    if (polygon.PolygonPoints.Count > 0)
                    {
                        // The last polygon is closed and filtered exactly as at a ".pol" header.
                        if (!((polygon.PolygonPoints[0].Location.Latitude == polygon.PolygonPoints[polygon.PolygonPoints.Count - 1].Location.Latitude) && (polygon.PolygonPoints[0].Location.Longitude == polygon.PolygonPoints[polygon.PolygonPoints.Count - 1].Location.Longitude)))
                        {
                            finalPoly.Index = polyPointNumber;
                            polygon.PolygonPoints.Add(finalPoly);
                        }

                        if (polygon.PolygonType != E_PolygonType.Open)
                            polygon.SetPolygonPoints(polygon.PolygonPoints);

                        if ((polygon.PolygonType != E_PolygonType.Open) && (polygon.PolyArea.Value > 0.0))
                        {
                            appData.PolygonList.Add(polygon);
                        }

                        polygon = new Polygon();
                    }
                }

                // With a valid FDG table, each kept polygon's dry rate must equal some table rate
                // exactly, using double equality. The first polygon without a match clears
                // FDG_Good and stops the check. With no polygons, FDG_Good stays true.
                if (appData.PMHData.FDG_Good)
                {
                    for (var index = 0; index < appData.PolygonList.Count; index++)
                    {
                        var rateFound = false;
                        for (var index2 = 0; index2 < appData.PMHData.FDG_RateLevelList.Count; index2++)
                        {
                            if (appData.PolygonList[index].InPolyDryRateMetric == appData.PMHData.FDG_RateLevelList[index2].ApplicationRate.Value)
                            {
                                rateFound = true;
                                break;
                            }
                        }

                        appData.PMHData.FDG_Good &= rateFound;

                        if (!appData.PMHData.FDG_Good)
                            break;
                    }
                }

                // Adds the same polygon profile and active-polygon list as the polygon-list
                // builder.
                if (appData.PolygonList.Count > 0)
                {
                    appData.ApplicationDataProfileList.Add(new ApplicationDataProfile
                    {
                        ProfileType = E_ApplicationDataProfileType.ApplicationDataList,
                        SerializedData = appData.PolygonList.ToBinaryString()
                    });

                    appData.TmpActivePolys = appData.PolygonList.Select(a => a.Id).ToList();
                }

                // A default Product is used when no rate data was found.
                var product = new Product();

                // PMH data is serialized when a unit line was read or FDG_ConstantRateGood returns
                // true. The flow mode becomes liquid only for LiquidControl and dry otherwise,
                // NotSetup included.
                if (appData.PMHData.PMap || appData.PMHData.FDG_ConstantRateGood())
                {
                    appData.ApplicationDataProfileList.Add(new ApplicationDataProfile
                    {
                        ProfileType = E_ApplicationDataProfileType.BasePMHData,
                        SerializedData = appData.PMHData.ToBinaryString()
                    });

                    product = new Product
                    {
                        FlowMode = appData.PMHData.PMapFlowMode == E_FlowMode.LiquidControl ? E_FlowMode.LiquidControl : E_FlowMode.DryControl
                    };
                }

                // A Product profile is added on every call, after the polygon and PMH profiles.
                appData.ApplicationDataProfileList.Add(new ApplicationDataProfile
                {
                    ProfileType = E_ApplicationDataProfileType.Product,
                    SerializedData = product.ToBinaryString()
                });

                if ((swathingList != null) && (swathingList.Count > 0))
                {
                    for (var swathCount = 0; swathCount < swathingList.Count; swathCount++)
                    {
                        var swath = swathingList[swathCount];

                        // A multi pattern is kept only when its built field count equals both the
                        // declared ablines and tfields. ablines 2, tfields 2 and two built pairs
                        // pass; a pattern with no tfields line keeps -1 and is skipped. Other
                        // patterns are kept even without swath lines.
                        if ((swath.CurrentPattern == E_PatternType.BacktoBackMulti) && ((multiABLinesTemp.Count < swathCount) || (swath.TotalFields != multiABLinesTemp[swathCount]) || (tFieldsTemp.Count < swathCount) || (swath.TotalFields != tFieldsTemp[swathCount])))
                            continue;

                        // Each kept pattern gets a new group id unless it already carries one.
                        if (swath.SwathingGroupId.Equals(Guid.Empty))
                            swath.SwathingGroupId = Guid.NewGuid();

                        appData.TmpSwathingList.Add(swath);
                    }
                }
            }
            catch (Exception exc)
            {
                // A parse failure is passed to the caller, so no partly filled application is
                // returned.
                throw exc;
            }

            return appData;
        }
    }
}
