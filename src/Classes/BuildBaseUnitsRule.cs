using System;
using System.Globalization;
using CalroVex.CommonComponents.Variables;
using CalroVex.MercuryCommonSignalsService.Properties;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Class BuildBaseUnitsRule - Implements logic capable of generating a valid units string if one was not provided
    /// </summary>
    internal class BuildBaseUnitsRule : Interfaces.IBuildBaseUnitsRule
    {
        /// <summary>
		/// Builds the specified variable.
		/// </summary>
		/// <param name="variable">The variable.</param>
		/// <param name="overrideUnits">The units string</param>
		/// <returns>the variable's base units</returns>
		/// <exception cref="ArgumentNullException">variable is null</exception>
		/// <exception cref="ArgumentException">Invalid variable arguments</exception>
        public virtual string Build(IVariable variable, string overrideUnits)
        {
            // A null variable, as when the display does not implement IVariable, fails here before
            // any units lookup.
            if(variable == null)
                throw new ArgumentNullException(nameof(variable));

            // UnitType is checked even when override units are supplied, so a variable without a
            // unit type always throws.
            if(variable.UnitType == null)
                throw new ArgumentNullException(nameof(variable), Resources.BuildBaseUnitsRule_Build_variable_UnitType_is_null);

            // A whitespace-only override counts as absent and falls through to the base units.
            if (!String.IsNullOrWhiteSpace(overrideUnits))
                return overrideUnits;

            // Base units follow the current culture, so the result can differ between sessions.
            return variable.UnitType.GetBaseUnits(CultureInfo.CurrentCulture);
        }
    }
}
