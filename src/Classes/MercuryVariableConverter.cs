using System;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Class MercuryVariableConverter - Mercury Variable Converter captures logic capable of converting a variable's value to and from display
    /// </summary>
    /// <seealso cref="CalroVex.MercuryCommonSignalsService.IMercuryVariableConverter" />
    internal class MercuryVariableConverter : IMercuryVariableConverter
    {
        #region IMercuryVariableConverter Implementation
        /// 	<inheritdoc cref="CalroVex.MercuryCommonSignalsService.IMercuryVariableConverter" />
        /// <summary>
		/// Converts the variable's defined value from display (into our storage units)
		/// </summary>
		/// <param name="variable">The variable.</param>
		/// <param name="value">The value.</param>
		/// <returns>status flags</returns>
		/// <exception cref="ArgumentNullException">variable is null</exception>
		public ResultsValueStoredFlags FromDisplay(IMercuryVariable variable, ref double value)
        {
            // The variable is checked before the marker tests, so a null variable throws even for
            // marker values.
            if(variable == null)
                throw new ArgumentNullException(nameof(variable));

            // Since the base class doesn't treat unusual numbers, we'll add our own checks here to trap them.
            ResultsValueStoredFlags status = ConvertSpecialValue(ref value);
            // Marker values are replaced and returned as is; they never go through display
            // conversion.
            if (status != ResultsValueStoredFlags.None)
                return status;

            // If no variable display, do nothing.
            if (variable.VariableDisplay == null)
                return status;
            // Without value settings the value is left in display units.
            if (!variable.ValueSettings.HasValue)
                return ResultsValueStoredFlags.None;

            ValueSettings settings = variable.ValueSettings.Value;
            // Convert from display into actual variable storage.
            value = variable.VariableDisplay.ConvertFromDisplay(value, settings, null);

            return status;
        }

        /// 	<inheritdoc cref="CalroVex.MercuryCommonSignalsService.IMercuryVariableConverter" />
        /// <summary>
        /// Converts the variable's defined value to display
        /// </summary>
        /// <param name="variable">The variable.</param>
        /// <param name="value">The value.</param>
        /// <exception cref="ArgumentNullException">variable is null</exception>
        /// <exception cref="ArgumentException">Invalid variable arguments</exception>
        public void ToDisplay(IMercuryVariable variable, ref double value)
        {
            // Unlike FromDisplay, a missing display throws here instead of returning quietly.
            if(variable == null)
                throw new ArgumentNullException(nameof(variable));

            if(variable.VariableDisplay == null)
                throw new ArgumentException("variable.VariableDisplay");

            // Without value settings the value stays unchanged.
            if(!variable.ValueSettings.HasValue)
                return;

            ValueSettings settings = variable.ValueSettings.Value;
            value = variable.VariableDisplay.ConvertToDisplay(value, settings, null);
        }
        #endregion

        #region Protected Methods

        /// <summary>
		/// Converts the special value.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>result of logic</returns>
		protected virtual ResultsValueStoredFlags ConvertSpecialValue(ref double value)
        {
            // Markers are compared as floats because they are float sentinels; any value at or
            // above SmFltMax is treated as a marker.
            ResultsValueStoredFlags status = ResultsValueStoredFlags.None;

            // Normal values, including all negatives, leave here with None.
            if ((float)value < Constants.SmFltMax)
                return status;

            // The order matters only when two markers round to the same float; the first match
            // wins.
            if (TryReplaceMarker(ref status, ref value, Constants.SmFltDne, Double.NaN, ResultsValueStoredFlags.Dne)) 
                return status;

            // The infinity marker becomes the finite SystemInfinity value, not
            // Double.PositiveInfinity.
            if (TryReplaceMarker(ref status, ref value, Constants.SmFltInf, Constants.SystemInfinity, ResultsValueStoredFlags.Infinity)) 
                return status;

            if (TryReplaceMarker(ref status, ref value, Constants.SmFltNan, Double.NaN, ResultsValueStoredFlags.Nan)) 
                return status;

            // Any other value at or above SmFltMax, such as 5e37 or one that overflows float,
            // becomes NaN but is flagged Infinity.
            value = Double.NaN;
            return ResultsValueStoredFlags.Infinity;
        }

        /// <summary>
		/// Replaces the value and sets the flag when the value is the given marker.
		/// </summary>
		/// <param name="flag">The flag.</param>
		/// <param name="value">The value.</param>
		/// <param name="constant">The marker.</param>
		/// <param name="errValue">The error value.</param>
		/// <param name="errFlag">The error flag.</param>
		/// <returns>whether the value was the marker</returns>
		protected virtual bool TryReplaceMarker(ref ResultsValueStoredFlags flag, ref double value, double constant, double errValue, ResultsValueStoredFlags errFlag)
        {
            // Both sides are narrowed to float, so a double within float rounding of the marker
            // still matches.
            if (!Equals((float)value, (float)constant)) 
                return false;

            value = errValue;
            flag = errFlag;
            return true;
        }
        #endregion

    }
}
