using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Class MercuryVariableFormatter - Implements logic capable of returning a formatted string for a give value
    /// </summary>
    /// <seealso cref="CalroVex.MercuryCommonSignalsService.IMercuryVariableFormatter" />
    internal class MercuryVariableFormatter : IMercuryVariableFormatter
    {
        #region IMercuryVariableFormatter implementation
        /// 	<inheritdoc cref="IMercuryVariableFormatter" />
		/// <summary>
        /// Formats the specified value using a variable's preferences and current units.
        /// </summary>
        /// <param name="preferences">The preferences.</param>
        /// <param name="variable">The variable.</param>
        /// <param name="value">The value.</param>
        /// <returns>formatted string</returns>
        public string Format(IVariablePreferences preferences, IMercuryVariable variable, double value)
        {
            // The preferences are passed in by the caller, not taken from the variable's handler;
            // a null variable or display throws NullReferenceException.
            return variable.VariableDisplay.Format(value, preferences);
        }
        #endregion
    }
}
