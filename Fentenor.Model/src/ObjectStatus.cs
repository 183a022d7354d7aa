/*
 * SoftwareStatus keeps a rolling window of the last 20 duty-cycle samples. From them it gives the
 * mean busy time and the busy ratio. Both results stay 0.0 until the window is full, so early
 * readings show zero instead of a partial average. MaxMainRoutine_ms is a public field that
 * nothing here updates.
 */
using System;
using System.Collections.Generic;

namespace Fentenor.Model
{
    [Serializable]
    public class SoftwareStatus : BaseObjectNonActive
    {
        public double MaxMainRoutine_ms = 0;
        /// <summary>
        /// The oldest samples are removed until fewer than 20 remain, then the new one is appended,
        /// so the list never goes over 20 and keeps arrival order.
        /// </summary>
        public void AddDutyCyclePoint(DutyCyclePoint DCP)
        {
            while (DutyCyclePoints.Count >= 20)
            {
                DutyCyclePoints.RemoveAt(0);
            }
            DutyCyclePoints.Add(DCP);
        }
        /// <summary>
        /// Returns the mean of BusyTime_ms over the full window. For example, 20 samples of 5 ms
        /// give 5.0. With 19 or fewer samples it returns 0.0.
        /// </summary>
        public double MainRoutineAverageTime()
        {
            double Retval = 0.0;
            if (DutyCyclePoints.Count >= 20)
            {
                double TotalTime = 0.0;
                foreach (DutyCyclePoint i in DutyCyclePoints)
                {
                    TotalTime += i.BusyTime_ms;
                }
                Retval = TotalTime / DutyCyclePoints.Count;
            }
            return Retval;
        }

        /// <summary>
        /// Returns the sum of busy time over the sum of total time, not the mean of each sample's
        /// ratio. For example, busy times summing to 40 ms over totals summing to 200 ms give 0.2.
        /// If the totals sum to zero, double division gives NaN or Infinity instead of throwing.
        /// </summary>
        public double BusyDutyCycle()
        {
            double Retval = 0.0;
            if (DutyCyclePoints.Count >= 20)
            {
                double BusyTime = 0.0;
                double TotalTime = 0.0;
                foreach (DutyCyclePoint i in DutyCyclePoints)
                {
                    TotalTime += i.TotalTime_ms;
                    BusyTime += i.BusyTime_ms;
                }
                Retval = BusyTime / TotalTime;
            }
            return Retval;
        }
        /// <summary>
        /// This list is private, and AddDutyCyclePoint is the only method that adds to it, which
        /// keeps the 20-sample cap.
        /// </summary>
        private List<DutyCyclePoint> DutyCyclePoints = new List<DutyCyclePoint>();
    }

    /// <summary>
    /// One sample of a routine cycle: the total length in ms and how much of it was busy.
    /// BusyDutyCycle divides the summed busy times by the summed totals.
    /// </summary>
    [Serializable]
    public class DutyCyclePoint : BaseObjectNonActive
    {
        public double TotalTime_ms = 0.0;
        public double BusyTime_ms = 0.0;
        public DutyCyclePoint(double Total , double Busy)
        {
            this.TotalTime_ms = Total;
            this.BusyTime_ms = Busy;
        }
    }
}
