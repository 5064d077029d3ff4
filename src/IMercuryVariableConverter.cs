using CalroVex.CommonComponents.ResultsHandler;

namespace CalroVex.MercuryCommonSignalsService
{
    /// <summary>
    /// Interface IMercuryVariableConverter - converts a variable's value to and from display
    /// </summary>
    public interface IMercuryVariableConverter
    {
        /// <summary>
        /// Converts the value from display into storage units; special marker values are replaced and flagged.
        /// </summary>
        ResultsValueStoredFlags FromDisplay(IMercuryVariable variable, ref double value);

        /// <summary>
        /// Converts the value from storage units to display.
        /// </summary>
        void ToDisplay(IMercuryVariable variable, ref double value);
    }
}
