// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// A variable as it is shown: its name, units, conversions and formatting.
    /// </summary>
    public interface IVariableDisplay
    {
        /// <summary>
        /// Gets the variable's name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the current name put into the given format.
        /// </summary>
        string GetCurrentName(IVariablePreferences preferences, string format);

        /// <summary>
        /// Gets the units the variable is shown in now.
        /// </summary>
        string GetCurrentUnits(IVariablePreferences preferences, UserOverrides userOverrides);

        /// <summary>
        /// Converts a value from base units into the units of the settings.
        /// </summary>
        double ConvertToDisplay(double value, ValueSettings settings, IVariablePreferences preferences);

        /// <summary>
        /// Converts a value from the units of the settings into base units.
        /// </summary>
        double ConvertFromDisplay(double value, ValueSettings settings, IVariablePreferences preferences);

        /// <summary>
        /// Formats a value as the preferences say.
        /// </summary>
        string Format(double value, IVariablePreferences preferences);
    }

    /// <summary>
    /// A variable with a unit type.
    /// </summary>
    public interface IVariable
    {
        /// <summary>
        /// Gets the unit type, or null when none is defined.
        /// </summary>
        UnitType UnitType { get; }
    }

    /// <summary>
    /// A variable that can parse units strings.
    /// </summary>
    public interface IVariableParse
    {
        /// <summary>
        /// Gets the value settings for a units string, or null when the unit type doesn't know the units.
        /// </summary>
        ValueSettings? GetUnitsSettings(string units);
    }
}
