using System;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Class BuildValueSettingsRule - Implements logic capable of generating a variable's value settings if not provided
    /// </summary>
    internal class BuildValueSettingsRule : Interfaces.IBuildValueSettingsRule
    {
        /// <summary>
        /// Returns null when the display cannot parse units, and default settings when no units
        /// string is given, so callers see three outcomes.
        /// </summary>
        public virtual ValueSettings? Build(IVariableParse variableParse, string unitsString)
        {
            if(variableParse == null)
                return null;

            // Here no units means default ValueSettings rather than null, so the converters still
            // run.
            if (String.IsNullOrWhiteSpace(unitsString))
                return new ValueSettings();

            return variableParse.GetUnitsSettings(unitsString);
        }
    }
}
