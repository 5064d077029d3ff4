using System;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Mercury Variable - captures all the pieces of data necessary to define and work with a Common Components Variable; used in all 
    /// process plugin refactoring work.
    /// </summary>
    /// <seealso cref="CalroVex.MercuryCommonSignalsService.IMercuryVariable" />
    internal class MercuryVariable : IMercuryVariable
    {
        #region IMercuryVariable implementation

        /// <inheritdoc cref="IMercuryVariable.VariableDisplay" />
        /// <summary>
		/// Gets the Common Components Variable Display.
		/// </summary>
		/// <value>The variable display.</value>
		public IVariableDisplay VariableDisplay { get; protected set; }

        /// 	<inheritdoc cref="IMercuryVariable" />
		/// <summary>
        /// Gets the variable's actual units string.
        /// </summary>
        /// <value>The units.</value>
        public string Units => VariableDisplay.GetCurrentUnits(VariablesHandler.VariablePreferences, VariablesHandler.UserOverrides);

        /// 	<inheritdoc/>
        /// <summary>
		/// Gets the variable's actual description.
		/// </summary>
		/// <value>The description.</value>
		public string Description { get; protected set; }

        /// 	<inheritdoc/>
        /// <summary>
		/// Gets the variable's default units (uses Common Components BaseUnits value)
		/// </summary>
		/// <value>The base units.</value>
		public string BaseUnits { get; protected set; }

        /// 	<inheritdoc/>
        /// <summary>
        /// Gets the value settings that the variable uses for converting to display.
        /// </summary>
        /// <value>The value settings.</value>
        public ValueSettings? ValueSettings { get; protected set; }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the variables handler.
        /// </summary>
        protected IVariablesHandler VariablesHandler { get; set; }
        #endregion

        #region IMercuryVariable Implementation

        /// <summary>
        /// Gets active meta data assigned to the variable.
        /// </summary>
        public object MetaData { get; protected set; }

        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="MercuryVariable" /> class.
        /// </summary>
        /// <param name="variablesHandler">The variables handler.</param>
        /// <param name="variableDisplay">The variable display.</param>
        /// <param name="description">The description.</param>
        /// <param name="baseUnits">The base units.</param>
        /// <param name="valueSettings">The value settings.</param>
        /// <param name="metaData">The meta data.</param>
        /// <exception cref="ArgumentNullException">variablesHandler or variableDisplay is null</exception>
        public MercuryVariable(IVariablesHandler variablesHandler,
                               IVariableDisplay variableDisplay,
                               string description,
                               string baseUnits,
                               ValueSettings? valueSettings,
                               object metaData)
        {
            // Only the handler and display are required; the remaining arguments may be blank or
            // null.
            if (variablesHandler == null)
                throw new ArgumentNullException(nameof(variablesHandler));

            if (variableDisplay == null)
                throw new ArgumentNullException(nameof(variableDisplay));

            // Blank descriptions and units are stored as empty strings, so these properties are
            // never null.
            if (String.IsNullOrWhiteSpace(description))
                description = String.Empty;

            if (String.IsNullOrWhiteSpace(baseUnits))
                baseUnits = String.Empty;

            // Units below is computed on each read from the handler's current preferences and
            // overrides, while BaseUnits stays fixed from construction.
            VariablesHandler = variablesHandler;
            VariableDisplay = variableDisplay;
            Description = description;
            BaseUnits = baseUnits;
            ValueSettings = valueSettings;
            MetaData = metaData;
        }
        #endregion
    }
}
