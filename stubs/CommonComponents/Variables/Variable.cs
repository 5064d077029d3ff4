// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
using System;
using System.Globalization;

namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// A variable with an id, a name and a unit type.
    /// </summary>
    public class Variable : IVariableDisplay, IVariable, IVariableParse
    {
        /// <summary>
        /// The overrides of the variable's settings.
        /// </summary>
        public VariableOverrideCollection _variableOverrideCollection = new VariableOverrideCollection();

        /// <summary>
        /// Initializes a new instance of the <see cref="Variable" /> class.
        /// </summary>
        public Variable(Guid id, string name, UnitType unitType)
        {
            Id = id;
            Name = name;
            UnitType = unitType;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public Guid Id { get; }

        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public UnitType UnitType { get; }

        /// <inheritdoc />
        public string GetCurrentName(IVariablePreferences preferences, string format)
        {
            return String.Format(format, _variableOverrideCollection.GetNewestSetting(OverrideSetting.Name) ?? Name);
        }

        /// <inheritdoc />
        public string GetCurrentUnits(IVariablePreferences preferences, UserOverrides userOverrides)
        {
            return userOverrides?.GetUnits(Id) ?? preferences?.GetPreferredUnits(UnitType) ?? UnitType?.GetBaseUnits(CultureInfo.CurrentCulture);
        }

        /// <inheritdoc />
        public ValueSettings? GetUnitsSettings(string units)
        {
            if (UnitType?.GetConversion(units) == null)
                return null;

            return new ValueSettings(units);
        }

        /// <inheritdoc />
        /// <remarks>The stand-in leaves the preferences unused.</remarks>
        public double ConvertToDisplay(double value, ValueSettings settings, IVariablePreferences preferences)
        {
            Tuple<double, double> conversion = UnitType?.GetConversion(settings.Units);
            return conversion == null ? value : value * conversion.Item1 + conversion.Item2;
        }

        /// <inheritdoc />
        /// <remarks>The stand-in leaves the preferences unused.</remarks>
        public double ConvertFromDisplay(double value, ValueSettings settings, IVariablePreferences preferences)
        {
            Tuple<double, double> conversion = UnitType?.GetConversion(settings.Units);
            return conversion == null ? value : (value - conversion.Item2) / conversion.Item1;
        }

        /// <inheritdoc />
        public string Format(double value, IVariablePreferences preferences)
        {
            return value.ToString("F" + preferences.Decimals, CultureInfo.CurrentCulture);
        }
    }
}
