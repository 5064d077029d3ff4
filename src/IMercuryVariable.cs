using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService
{
    /// <summary>
    /// Interface IMercuryVariable - a Common Components Variable together with the units, description and
    /// value settings it is used with.
    /// </summary>
    public interface IMercuryVariable
    {
        /// <summary>
        /// Gets the Common Components Variable Display.
        /// </summary>
        IVariableDisplay VariableDisplay { get; }

        /// <summary>
        /// Gets the variable's actual units string.
        /// </summary>
        string Units { get; }

        /// <summary>
        /// Gets the variable's actual description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Gets the variable's default units.
        /// </summary>
        string BaseUnits { get; }

        /// <summary>
        /// Gets the value settings that the variable uses for converting to display.
        /// </summary>
        ValueSettings? ValueSettings { get; }

        /// <summary>
        /// Gets active meta data assigned to the variable.
        /// </summary>
        object MetaData { get; }
    }
}
