using System;

namespace Constancias_SIAE.Tests
{
    /// <summary>
    /// The years and periods that tests/run.sh puts in the test data: A0 starts the current school
    /// year (15 August); period n counts regular periods (S1 from 15 August, S2 from 15 January)
    /// from the current one, 0.
    /// </summary>
    static class Anio
    {
        static readonly int MesDia = DateTime.Today.Month * 100 + DateTime.Today.Day;
        public static readonly int A0 = MesDia >= 815 ? DateTime.Today.Year : DateTime.Today.Year - 1;
        public static readonly int A1 = A0 + 1;
        public static readonly int AP = A0 - 1;
        static readonly int K0 = 2 * A0 + (MesDia >= 115 && MesDia < 815 ? 1 : 0);

        /// <summary>The first year of period n's school year.</summary>
        public static int Y(int n) => (K0 + n) / 2;
        public static string C(int n) => Y(n) + "-" + (Y(n) + 1);
        public static string P(int n) => (K0 + n) % 2 == 0 ? "S1" : "S2";
    }
}
