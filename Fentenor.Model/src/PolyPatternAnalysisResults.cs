/*
 * Holds the results of a pattern analysis on polygon P at side SideIndex, in four Swathing lists,
 * with Valid marking whether the contents apply.
 */
using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    [Serializable()]
    public class PolyPatternAnalysisResults : BaseObjectNonActive
    {
        /// <summary>
        /// Lowers only Valid, so P, SideIndex and the four lists keep their contents until they are
        /// overwritten.
        /// </summary>
        public void Reset()
        {
            this.Valid = false;
        }

        public bool Valid = false;

        public Polygon P;

        public int SideIndex;

        // Available Swath Patterns
        public List<Swathing> SwathingResultsCWRight = new List<Swathing>();
        public List<Swathing> SwathingResultsCCWLeft = new List<Swathing>();
        public List<Swathing> SwathingResultsCCWRight = new List<Swathing>();
        public List<Swathing> SwathingResultsCWLeft = new List<Swathing>();
    }
}
