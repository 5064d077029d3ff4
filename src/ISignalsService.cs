using System;
using System.Collections.Generic;
using CalroVex.CommonComponents.Variables;
using CalroVex.InstrumentSupport;

namespace CalroVex.MercuryCommonSignalsService
{
    /// <summary>
    /// Interface ISignalsService - keeps Mercury Variables per instrument type under caller-chosen keys.
    /// </summary>
    public interface ISignalsService
    {
        /// <summary>
        /// Adds a variable for the instrument type, with a name override, unless the key is there already.
        /// </summary>
        IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, string unitsString, string description, string variableNameOverride, object metaData = null);

        /// <summary>
        /// Adds a variable for the instrument type unless the key is there already.
        /// </summary>
        IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, string unitsString, string description, object metaData = null);

        /// <summary>
        /// Adds a variable for the instrument type unless the key is there already.
        /// </summary>
        IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, string unitsString, object metaData = null);

        /// <summary>
        /// Adds a variable for the instrument type unless the key is there already.
        /// </summary>
        IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, object metaData = null);

        /// <summary>
        /// Removes the variable with the given key.
        /// </summary>
        bool Remove(MercuryInstrumentTypes instrumentType, int key);

        /// <summary>
        /// Finds the variable with the given key, or null.
        /// </summary>
        IMercuryVariable Find(MercuryInstrumentTypes instrumentType, int key);

        /// <summary>
        /// Does the instrument type define the key.
        /// </summary>
        bool ContainsKey(MercuryInstrumentTypes instrumentType, int key);

        /// <summary>
        /// Gets the keys defined for the instrument type.
        /// </summary>
        ICollection<int> Keys(MercuryInstrumentTypes instrumentType);

        /// <summary>
        /// Gets the keys and variables defined for the instrument type.
        /// </summary>
        IEnumerable<KeyValuePair<int, IMercuryVariable>> GetEnumerator(MercuryInstrumentTypes instrumentType);

        /// <summary>
        /// Gets the converter.
        /// </summary>
        IMercuryVariableConverter Converter { get; }

        /// <summary>
        /// Gets the formatter.
        /// </summary>
        IMercuryVariableFormatter Formatter { get; }

        /// <summary>
        /// Gets the factory.
        /// </summary>
        IMercuryVariableFactory Factory { get; }
    }
}
