using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Interfaces
{
    /// <summary>
    /// Interface IBuildValueSettingsRule - Describes logic capable of generating a variable's value settings if not provided
    /// </summary>
    internal interface IBuildValueSettingsRule
    {
        /// <summary>
        /// Returns null when nothing can parse units, and defaults when no units are given.
        /// </summary>
        ValueSettings? Build(IVariableParse variableParse, string unitsString);
    }
}
