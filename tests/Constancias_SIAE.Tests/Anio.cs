using System;

namespace Constancias_SIAE.Tests
{
    /// <summary>The years that tests/run.sh puts in the test data: A0 starts the current school year.</summary>
    static class Anio
    {
        public static readonly int A0 = DateTime.Today.Month >= 8 ? DateTime.Today.Year : DateTime.Today.Year - 1;
        public static readonly int A1 = A0 + 1;
        public static readonly int AP = A0 - 1;
    }
}
