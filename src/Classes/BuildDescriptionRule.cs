using System;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Class BuildDescriptionRule - Implements logic capable of building a variable's description 
    /// </summary>
    internal class BuildDescriptionRule : Interfaces.IBuildDescriptionRule
    {
        #region IBuildDescriptionRule Implementation
        /// <summary>
		/// Builds the specified preferences.
		/// </summary>
		/// <param name="variablePreferences">The variable preferences.</param>
		/// <param name="variableDisplay">The variable display.</param>
		/// <param name="description">The description.</param>
		/// <returns>variable's actual description</returns>
		/// <exception cref="ArgumentNullException">Invalid variable arguments</exception>
		public virtual string Build(IVariablePreferences variablePreferences, IVariableDisplay variableDisplay, string description)
        {
            // Both inputs are required even when a description is supplied, because the fallbacks
            // need them.
            if(variablePreferences == null)
                throw new ArgumentNullException(nameof(variablePreferences));

            if(variableDisplay == null)
                throw new ArgumentNullException(nameof(variableDisplay));

            // First fallback: the current name from preferences, formatted with a bare "{0}" so
            // only the name itself comes back.
            if (String.IsNullOrWhiteSpace(description))
                description = variableDisplay.GetCurrentName(variablePreferences, "{0}");

            // Last fallback: the raw display name, which may itself be blank.
            if (String.IsNullOrWhiteSpace(description))
                description = variableDisplay.Name;

            return description;
        }

        #endregion
    }
}
