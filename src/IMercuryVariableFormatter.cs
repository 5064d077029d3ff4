using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService
{
    /// <summary>
    /// Interface IMercuryVariableFormatter - returns a formatted string for a given value
    /// </summary>
    public interface IMercuryVariableFormatter
    {
        /// <summary>
        /// Formats the specified value using the preferences and the variable.
        /// </summary>
        string Format(IVariablePreferences preferences, IMercuryVariable variable, double value);
    }
}
