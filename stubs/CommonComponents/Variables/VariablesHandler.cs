// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
using System;

namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// Gives access to the variables and to the preferences they are shown with.
    /// </summary>
    public interface IVariablesHandler
    {
        /// <summary>
        /// Gets the preferences that variables are shown with.
        /// </summary>
        IVariablePreferences VariablePreferences { get; }

        /// <summary>
        /// Gets the units a user chose for single variables.
        /// </summary>
        UserOverrides UserOverrides { get; }

        /// <summary>
        /// Gets the variable with the given id, or null when there is none.
        /// </summary>
        IVariableDisplay GetVariable(Guid id);
    }

    /// <summary>
    /// A variables handler that finds its variables in <see cref="VariablesManager" />.
    /// </summary>
    public class VariablesHandler : IVariablesHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VariablesHandler" /> class.
        /// </summary>
        public VariablesHandler(IVariablePreferences variablePreferences, UserOverrides userOverrides)
        {
            VariablePreferences = variablePreferences;
            UserOverrides = userOverrides;
        }

        /// <inheritdoc />
        public IVariablePreferences VariablePreferences { get; }

        /// <inheritdoc />
        public UserOverrides UserOverrides { get; }

        /// <inheritdoc />
        public IVariableDisplay GetVariable(Guid id)
        {
            return VariablesManager.Instance.FindVariable(id);
        }
    }
}
