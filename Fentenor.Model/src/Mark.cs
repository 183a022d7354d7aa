/*
 * Mark records one logged point: its Location, job name, pattern type, flow mode, swath number and
 * width, headings, and Guids that tie it to assignment, log and swathing data.
 */
using Fentenor.Enums;
using System;

namespace Fentenor.Model
{
    [Serializable]
    public class Mark : BaseObjectNonActive
    {
        public int ID = -1;
        public int DataIndex = 0;
        public string JobName = "";
        public E_PatternType LoggedPattern = E_PatternType.Fixed;
        public E_FlowMode FlowMode = E_FlowMode.Speed;
        public int SwathNumber = 0;
        public double SwathWidth = 0.0;
        public double Heading = 0;
        /// <summary>
        /// Starts at negative infinity, below any finite heading.
        /// </summary>
        public double FlightHeadingDeg = double.NegativeInfinity;
        public Guid AssignmentDataId;
        public Guid LogDataId;
        public Guid SwathingId;

        public LocationPoint Location = new LocationPoint();
    }
}
