using System;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService
{
    /// <summary>
    /// Interface IMercuryVariableFactory - creates new Mercury Variables
    /// </summary>
    public interface IMercuryVariableFactory
    {
        /// <summary>
        /// Builds a new Mercury Variable from a Common Components Variable id and optional units and description.
        /// </summary>
        IMercuryVariable Create(IVariablesHandler variablesHandler, Guid id, string unitsString, string description, object metaData);
    }
}
