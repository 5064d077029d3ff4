namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Some constants we'll need when building all these classes!
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Values at or above SmFltMax are treated as special markers rather than measurements.
        /// </summary>
        public const float SmFltMax = 1.0e+37f;
        public const float SmFltDne = 1.01e+37f;
        public const float SmFltNan = 1.02e+37f;
        public const float SmFltInf = 1.03e+37f;
        /// <summary>
        /// Infinity is stored as this finite value when converted from display.
        /// </summary>
        public const double SystemInfinity = 1e+35;
    }
}
