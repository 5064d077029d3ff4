// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
using System;
using System.Collections.Generic;

namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// How variables are shown: the number of decimals and the preferred units of each unit type.
    /// </summary>
    public interface IVariablePreferences
    {
        /// <summary>
        /// Gets the number of decimals a formatted value has.
        /// </summary>
        int Decimals { get; }

        /// <summary>
        /// Gets the preferred units of a unit type, or null when none are set.
        /// </summary>
        string GetPreferredUnits(UnitType unitType);
    }

    /// <summary>
    /// Plain variable preferences.
    /// </summary>
    public class VariablePreferences : IVariablePreferences
    {
        private readonly Dictionary<UnitType, string> _preferredUnits = new Dictionary<UnitType, string>();

        /// <inheritdoc />
        public int Decimals { get; set; }

        /// <inheritdoc />
        public string GetPreferredUnits(UnitType unitType)
        {
            return unitType != null && _preferredUnits.TryGetValue(unitType, out string units) ? units : null;
        }

        /// <summary>
        /// Sets the preferred units of a unit type.
        /// </summary>
        public void SetPreferredUnits(UnitType unitType, string units)
        {
            _preferredUnits[unitType] = units;
        }
    }

    /// <summary>
    /// Units a user chose for single variables; they come before the preferences.
    /// </summary>
    public class UserOverrides
    {
        private readonly Dictionary<Guid, string> _units = new Dictionary<Guid, string>();

        /// <summary>
        /// Gets the units chosen for a variable, or null when none are.
        /// </summary>
        public string GetUnits(Guid variableId)
        {
            return _units.TryGetValue(variableId, out string units) ? units : null;
        }

        /// <summary>
        /// Sets the units chosen for a variable.
        /// </summary>
        public void SetUnits(Guid variableId, string units)
        {
            _units[variableId] = units;
        }
    }
}
