// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
using System;
using System.Collections.Concurrent;

namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// Holds the program's variables; the host adds them.
    /// </summary>
    public class VariablesManager
    {
        private readonly ConcurrentDictionary<Guid, Variable> _variables = new ConcurrentDictionary<Guid, Variable>();

        /// <summary>
        /// Gets the one instance.
        /// </summary>
        public static VariablesManager Instance { get; } = new VariablesManager();

        /// <summary>
        /// Adds a variable, or replaces the one with its id.
        /// </summary>
        public void AddVariable(Variable variable)
        {
            _variables[variable.Id] = variable;
        }

        /// <summary>
        /// Finds the variable with the given id, or null.
        /// </summary>
        public Variable FindVariable(Guid id)
        {
            return _variables.TryGetValue(id, out Variable variable) ? variable : null;
        }
    }
}
