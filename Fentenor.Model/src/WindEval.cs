using System;
using System.Collections.Generic;
using Fentenor.Enums;

namespace Fentenor.Model
{
    /// <summary>
    /// Wind and probe-bias analysis over the two reciprocal AIMMS calibration legs. Every record
    /// gives two equations, ground velocity = air velocity + wind, with the air velocity along
    /// heading + sideslip and corrected by a true-airspeed bias and a sideslip (angle) bias:
    ///   GS·cos(track) - TAS·cos(θ) = uw + b·cos(θ) - δ·TAS·sin(θ)
    ///   GS·sin(track) - TAS·sin(θ) = vw + b·sin(θ) + δ·TAS·cos(θ),  θ = heading + sideslip.
    /// The four unknowns (uw north, vw east, TAS bias b, sideslip bias δ) are solved by least
    /// squares. Speeds are in the units the records carry (the program's metric speed), δ in radians.
    /// </summary>
    public class WindEval
    {
        private readonly List<AIMMSRec> _leg1;
        private readonly List<AIMMSRec> _leg2;

        public WindEval(List<AIMMSRec> leg1, List<AIMMSRec> leg2)
        {
            _leg1 = leg1 ?? new List<AIMMSRec>();
            _leg2 = leg2 ?? new List<AIMMSRec>();
        }

        /// <summary>
        /// Status, wind north, wind east, TAS bias and sideslip bias. Both legs need at least two
        /// records; a normal matrix without a usable pivot is reported as singular or
        /// ill-conditioned, and then the values are 0.
        /// </summary>
        public (E_WindAnalysisStatus, double, double, double, double) GetResultsInSystemUnits()
        {
            if (_leg1.Count < 2 || _leg2.Count < 2)
                return (E_WindAnalysisStatus.insufficient_data, 0, 0, 0, 0);

            // Normal equations N·x = r of the stacked rows.
            double[,] n = new double[4, 5];
            void AddRow(double a0, double a1, double a2, double a3, double y)
            {
                double[] a = { a0, a1, a2, a3 };
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++) n[i, j] += a[i] * a[j];
                    n[i, 4] += a[i] * y;
                }
            }
            foreach (AIMMSRec rec in _leg1) AddRecord(rec, AddRow);
            foreach (AIMMSRec rec in _leg2) AddRecord(rec, AddRow);

            double scale = 0;
            for (int i = 0; i < 4; i++) scale = Math.Max(scale, Math.Abs(n[i, i]));

            // Gaussian elimination with partial pivoting.
            for (int c = 0; c < 4; c++)
            {
                int p = c;
                for (int r = c + 1; r < 4; r++) if (Math.Abs(n[r, c]) > Math.Abs(n[p, c])) p = r;
                if (n[p, c] == 0) return (E_WindAnalysisStatus.matrix_is_singular, 0, 0, 0, 0);
                if (Math.Abs(n[p, c]) < scale * 1e-12) return (E_WindAnalysisStatus.ill_conditioned_matrix, 0, 0, 0, 0);
                for (int k = 0; k < 5; k++) { double t = n[c, k]; n[c, k] = n[p, k]; n[p, k] = t; }
                for (int r = 0; r < 4; r++)
                {
                    if (r == c) continue;
                    double f = n[r, c] / n[c, c];
                    for (int k = c; k < 5; k++) n[r, k] -= f * n[c, k];
                }
            }

            return (E_WindAnalysisStatus.ok, n[0, 4] / n[0, 0], n[1, 4] / n[1, 1], n[2, 4] / n[2, 2], n[3, 4] / n[3, 3]);
        }

        private static void AddRecord(AIMMSRec rec, Action<double, double, double, double, double> addRow)
        {
            double theta = rec.psi_Yaw_Heading + rec.beta_sideslipAngle;
            double cosT = Math.Cos(theta), sinT = Math.Sin(theta);
            double groundNorth = rec.Falconspeed * Math.Cos(rec.FalconHeadingRadian);
            double groundEast = rec.Falconspeed * Math.Sin(rec.FalconHeadingRadian);

            addRow(1, 0, cosT, -rec.TrueAirSpeed * sinT, groundNorth - rec.TrueAirSpeed * cosT);
            addRow(0, 1, sinT, rec.TrueAirSpeed * cosT, groundEast - rec.TrueAirSpeed * sinT);
        }
    }
}
