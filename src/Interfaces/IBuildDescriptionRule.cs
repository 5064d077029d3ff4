using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Interfaces
{
    /// <summary>
    /// Interface IBuildDescriptionRule - Describes logic capable of building a variable's description 
    /// </summary>
    internal interface IBuildDescriptionRule
    {
        /// <summary>
        /// Returns the given description, or a fallback taken from preferences or the display name.
        /// </summary>
        string Build(IVariablePreferences variablePreferences, IVariableDisplay variableDisplay, string description);
    }
}
