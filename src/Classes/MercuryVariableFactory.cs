using System;
using CalroVex.CommonComponents.Variables;
using CalroVex.MercuryCommonSignalsService.Interfaces;
using Unity;
using Unity.Injection;
using Unity.Resolution;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Mercury Variable Factory captures logic to create new Mercury Variables
    /// </summary>
    /// <seealso cref="CalroVex.MercuryCommonSignalsService.IMercuryVariableFactory" />
    internal class MercuryVariableFactory : IMercuryVariableFactory
    {
        #region Properties
        /// <summary>
		/// Gets or sets the container.
		/// </summary>
		/// <value>The container.</value>
		protected IUnityContainer Container { get; set; }

        /// <summary>
		/// Gets or sets the base units rule.
		/// </summary>
		/// <value>The base units rule.</value>
		protected IBuildBaseUnitsRule BaseUnitsRule { get; set; }

        /// <summary>
		/// Gets or sets the description rule.
		/// </summary>
		/// <value>The description rule.</value>
		protected IBuildDescriptionRule DescriptionRule { get; set; }
        /// <summary>
		/// Gets or sets the value settings rule.
		/// </summary>
		/// <value>The value settings rule.</value>
		protected IBuildValueSettingsRule ValueSettingsRule { get; set; }
        #endregion

        #region Constructors
        /// <summary>
		/// Initializes a new instance of the <see cref="MercuryVariableFactory"/> class.
		/// </summary>
		/// <param name="container">The container.</param>
		/// <param name="baseUnitsRule">The base units rule.</param>
		/// <param name="descriptionRule">The description rule.</param>
		/// <param name="valueSettingsRule">The value settings rule.</param>
		/// <exception cref="ArgumentNullException">
		/// container or
		/// baseUnitsRule or
		/// descriptionRule or
		/// valueSettingsRule is null</exception>
		public MercuryVariableFactory(IUnityContainer container,
                                      IBuildBaseUnitsRule baseUnitsRule,
                                      IBuildDescriptionRule descriptionRule,
                                      IBuildValueSettingsRule valueSettingsRule)
        {
            // All collaborators are mandatory; the container is kept to resolve a new variable on
            // each Create.
            Container = container ?? throw new ArgumentNullException(nameof(container));
            BaseUnitsRule = baseUnitsRule ?? throw new ArgumentNullException(nameof(baseUnitsRule));
            DescriptionRule = descriptionRule ?? throw new ArgumentNullException(nameof(descriptionRule));
            ValueSettingsRule = valueSettingsRule ?? throw new ArgumentNullException(nameof(valueSettingsRule));
        }

        #endregion

        #region IMercuryVariableFactory Implementation
        /// 	<inheritdoc />
        /// <summary>
		/// Builds a new Mercury Variable using passed in strings.
		/// </summary>
		/// <param name="variablesHandler">The variables handler.</param>
		/// <param name="id">The Guid of the Common Components Variable to be added..</param>
		/// <param name="unitsString">An overriding units string if needed (uses base units otherwise).</param>
		/// <param name="description">A description string if needed (uses variables description otherwise).</param>
		/// <param name="metaData">Miscellaneous data for your variable if needed</param>
		/// <returns>
		/// A Mercury Variable built to the caller's specifications
		/// </returns>
		/// <exception cref="ArgumentNullException">variablesHandler</exception>
		public IMercuryVariable Create(IVariablesHandler variablesHandler, Guid id, string unitsString, string description, object metaData)
        {
            if (variablesHandler == null) 
                throw new ArgumentNullException(nameof(variablesHandler));

            // The display may be null for an unknown id; the description rule then throws
            // ArgumentNullException.
            IVariableDisplay variableDisplay = variablesHandler.GetVariable(id);
            IVariablePreferences variablePreferences = variablesHandler.VariablePreferences;

            description = DescriptionRule.Build(variablePreferences, variableDisplay, description);
            // The display is cast with "as", so a display that is not an IVariable makes the units
            // rule throw.
            string baseUnits = BaseUnitsRule.Build(variableDisplay as IVariable, unitsString);
            // The same cast yields null value settings when the display does not implement
            // IVariableParse.
            ValueSettings? valueSettings = ValueSettingsRule.Build(variableDisplay as IVariableParse, unitsString);

            // The override names must match the MercuryVariable constructor parameter names
            // exactly, or Unity ignores the override and tries to resolve the type itself.
            return Container.Resolve<IMercuryVariable>(new ParameterOverride(nameof(variablesHandler), variablesHandler),
                                                       new ParameterOverride(nameof(variableDisplay), variableDisplay),
                                                       new ParameterOverride(nameof(description), description),
                                                       new ParameterOverride(nameof(baseUnits), baseUnits),
                                                       new ParameterOverride(nameof(valueSettings), new InjectionParameter<ValueSettings?>(valueSettings)),
                                                       new ParameterOverride(nameof(metaData), metaData ?? 0));
        }
        #endregion
    }
}
