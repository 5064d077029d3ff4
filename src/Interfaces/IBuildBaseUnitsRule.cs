using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Interfaces
{
    /// <summary>
    /// Interface IBuildBaseUnitsRule - Describes logic capable of generating a valid units string if one was not provided
    /// </summary>
    internal interface IBuildBaseUnitsRule
    {
        /// <summary>
        /// Returns the override units when given, or the variable's base units otherwise.
        /// </summary>
        string Build(IVariable variable, string overrideUnits);
    }
}
