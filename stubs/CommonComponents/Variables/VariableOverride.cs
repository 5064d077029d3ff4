// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
using System;
using System.Collections.Generic;

namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// The settings of a variable that an override replaces.
    /// </summary>
    public enum OverrideSetting
    {
        Name
    }

    /// <summary>
    /// Whether an override collection takes an override whose id it holds already.
    /// </summary>
    public enum AllowDuplicateIds
    {
        No,
        Yes
    }

    /// <summary>
    /// A set of settings that replace a variable's own.
    /// </summary>
    public class VariableOverride
    {
        private readonly Dictionary<OverrideSetting, string> _settings = new Dictionary<OverrideSetting, string>();

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableOverride" /> class.
        /// </summary>
        public VariableOverride(Guid id)
        {
            Id = id;
        }

        /// <summary>
        /// Gets the id.
        /// </summary>
        public Guid Id { get; }

        /// <summary>
        /// Sets a setting's value.
        /// </summary>
        public void AddSetting(OverrideSetting setting, string value)
        {
            _settings[setting] = value;
        }

        /// <summary>
        /// Gets a setting's value; false when the override doesn't set it.
        /// </summary>
        public bool TryGetSetting(OverrideSetting setting, out string value)
        {
            return _settings.TryGetValue(setting, out value);
        }
    }

    /// <summary>
    /// A variable's overrides, oldest first.
    /// </summary>
    public class VariableOverrideCollection
    {
        private readonly List<VariableOverride> _overrides = new List<VariableOverride>();

        /// <summary>
        /// Adds an override; with <see cref="AllowDuplicateIds.No" /> one whose id is there already is not added again.
        /// </summary>
        public void AddOverride(VariableOverride variableOverride, AllowDuplicateIds allowDuplicateIds)
        {
            if (allowDuplicateIds == AllowDuplicateIds.No && _overrides.Exists(o => o.Id == variableOverride.Id))
                return;

            _overrides.Add(variableOverride);
        }

        /// <summary>
        /// Gets the value of a setting from the newest override that sets it, or null.
        /// </summary>
        public string GetNewestSetting(OverrideSetting setting)
        {
            for (int i = _overrides.Count - 1; i >= 0; i--)
            {
                if (_overrides[i].TryGetSetting(setting, out string value))
                    return value;
            }

            return null;
        }
    }
}
