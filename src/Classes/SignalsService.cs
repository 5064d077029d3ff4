using System;
using System.Collections.Generic;
using CalroVex.CommonComponents.Variables;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonSignalsService.Interfaces;
using CalroVex.PrismUtility;
using Variable = CalroVex.CommonComponents.Variables.Variable;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    /// <summary>
    /// Class SignalsService - provides static access to a series of dictionaries, one for each instrument type.  Supports adding variables for a specific instrument type,
    /// finding them again given a key, testing if a particular key exists and other skills.
    /// </summary>
    /// <seealso cref="CalroVex.PrismUtility.Service" />
    /// <seealso cref="CalroVex.MercuryCommonSignalsService.ISignalsService" />
    internal class SignalsService : Service, ISignalsService
    {
        #region Properties

        /// <summary>
        /// Gets the dictionary.
        /// </summary>
        /// <value>The dictionary.</value>
        protected IDictionary<MercuryInstrumentTypes, ISignalsDictionary> Dictionary { get; private set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalsService"/> class.
        /// </summary>
        /// <param name="dictionary">The dictionary.</param>
        /// <param name="factory">The factory.</param>
        /// <param name="converter">The converter.</param>
        /// <param name="formatter">The formatter.</param>
        /// <exception cref="ArgumentNullException">
        /// dictionary is null or
        /// factory is null or
        /// converter is null or
        /// formatter is null
        /// </exception>
        public SignalsService(IDictionary<MercuryInstrumentTypes, ISignalsDictionary> dictionary,
                              IMercuryVariableFactory factory,
                              IMercuryVariableConverter converter,
                              IMercuryVariableFormatter formatter)
        {
            if (dictionary == null)
                throw new ArgumentNullException(nameof(dictionary));

            if (factory == null)
                throw new ArgumentNullException(nameof(factory));

            if (converter == null)
                throw new ArgumentNullException(nameof(converter));

            if (formatter == null)
                throw new ArgumentNullException(nameof(formatter));

            Dictionary = dictionary;
            Factory = factory;
            Converter = converter;
            Formatter = formatter;
        }

        #endregion

        #region ISignalsService Implementation
        /// <summary>
        /// Adds the specified instrument type and creates a variable if the one you reference doesn't already exist.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The unique hash key.</param>
        /// <param name="variablesHandler">The variables handler.</param>
        /// <param name="id">The Guid of the Common Components Variable to be added.</param>
        /// <param name="unitsString">An overriding units string if needed (uses base units otherwise).</param>
        /// <param name="description">A description string if needed (uses variables description otherwise).</param>
        /// <param name="variableNameOverride">Overriding variable name</param>
        /// <param name="metaData">Miscellaneous data for your variable if needed</param>
        /// <returns>
        /// unit added or NULL if some error
        /// </returns>
        /// <exception cref="System.ArgumentNullException">variablesHandler</exception>
        public IMercuryVariable Add(MercuryInstrumentTypes instrumentType,
                                     int key,
                                     IVariablesHandler variablesHandler,
                                     Guid id,
                                     string unitsString,
                                     string description,
                                     string variableNameOverride,
                                     object metaData = null)
        {
            // The handler is checked here, but the variable lookup below does not use it.
            if (variablesHandler == null)
                throw new ArgumentNullException(nameof(variablesHandler));

            // The name override is attached to the shared variable from VariablesManager, so it
            // applies to every user of that variable.
            Variable variable = VariablesManager.Instance.FindVariable(id);
            // A null or empty name means no override, and a key that is there already keeps its
            // variable without adding another override.
            if (!String.IsNullOrEmpty(variableNameOverride) && !ContainsKey(instrumentType, key))
            {
                VariableOverride variableOverride = new VariableOverride(Guid.NewGuid());
                variableOverride.AddSetting(OverrideSetting.Name, variableNameOverride);
                variable._variableOverrideCollection.AddOverride(variableOverride, AllowDuplicateIds.No);
            }

            // Concurrent first Adds for one instrument type may each resolve a dictionary; the lock
            // below stores only the first.
            if (Dictionary.ContainsKey(instrumentType))
                return Dictionary[instrumentType].Add(key, variablesHandler, id, unitsString, description, metaData);

            // The factory is passed by constructor parameter name, so renaming the
            // SignalsDictionary parameter breaks this override.
            var dictionary = (ISignalsDictionary)Container.Resolve(typeof(ISignalsDictionary), null,
                               new Unity.Resolution.ResolverOverride[]
                               {
                                   new Unity.Resolution.ParameterOverride("factory", Factory)
                               });

            lock (Dictionary)
                if (!Dictionary.ContainsKey(instrumentType))
                    Dictionary.Add(instrumentType, dictionary);

            return Dictionary[instrumentType].Add(key, variablesHandler, id, unitsString, description, metaData);
        }

        /// <inheritdoc cref="ISignalsService.Add(CalroVex.InstrumentSupport.MercuryInstrumentTypes,int,CalroVex.CommonComponents.Variables.IVariablesHandler,System.Guid,string,string,object)" />
        /// <summary>
        /// Adds the specified instrument type and creates a variable if the one you reference doesn't already exist.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The unique hash key.</param>
        /// <param name="variablesHandler">The variables handler.</param>
        /// <param name="id">The Guid of the Common Components Variable to be added.</param>
        /// <param name="unitsString">An overriding units string if needed (uses base units otherwise).</param>
        /// <param name="description">A description string if needed (uses variables description otherwise).</param>
        /// <param name="metaData">Miscellaneous data for your variable if needed</param>
        /// <returns>
        /// unit added or NULL if some error
        /// </returns>
        public IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, string unitsString, string description, object metaData = null)
        {
            // The overloads all pass "" for unused strings, which stands for no override,
            // description or units.
            return Add(instrumentType, key, variablesHandler, id, unitsString, description, "",  metaData);
        }

        /// <inheritdoc cref="ISignalsService.Add(CalroVex.InstrumentSupport.MercuryInstrumentTypes,int,CalroVex.CommonComponents.Variables.IVariablesHandler,System.Guid,string,object)" />
        /// <summary>
        /// Adds the specified instrument type and creates a variable if the one you reference doesn't already exist.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The unique hash key.</param>
        /// <param name="variablesHandler">The variables handler.</param>
        /// <param name="id">The Guid of the Common Components Variable to be added.</param>
        /// <param name="unitsString">An overriding units string if needed (uses base units otherwise).</param>
        /// <param name="metaData">Miscellaneous data for your variable if needed</param>
        /// <returns>
        /// unit added or NULL if some error
        /// </returns>
        public IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, string unitsString, object metaData = null)
        {
            return Add(instrumentType, key, variablesHandler, id, unitsString, "", "", metaData);
        }

        /// <inheritdoc cref="ISignalsService.Add(CalroVex.InstrumentSupport.MercuryInstrumentTypes,int,CalroVex.CommonComponents.Variables.IVariablesHandler,System.Guid,object)" />
        /// <summary>
        /// Adds the specified instrument type and creates a variable if the one you reference doesn't already exist.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The unique hash key.</param>
        /// <param name="variablesHandler">The variables handler.</param>
        /// <param name="id">The Guid of the Common Components Variable to be added.</param>
        /// <param name="metaData">Miscellaneous data for your variable if needed</param>
        /// <returns>
        /// unit added or NULL if some error
        /// </returns>
        public IMercuryVariable Add(MercuryInstrumentTypes instrumentType, int key, IVariablesHandler variablesHandler, Guid id, object metaData = null)
        {
            return Add(instrumentType, key, variablesHandler, id, "", "", "",  metaData);
        }

        /// 	<inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Removes the specified variable given a key.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The key.</param>
        /// <returns>removed or not</returns>
        public bool Remove(MercuryInstrumentTypes instrumentType, int key)
        {
            // An unknown instrument type returns false instead of throwing.
            return Dictionary.ContainsKey(instrumentType) && Dictionary[instrumentType].Remove(key);
        }

        /// <inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Finds the specified variable given a key.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The key.</param>
        /// <returns>
        /// found variable or NULL if not found
        /// </returns>
        public IMercuryVariable Find(MercuryInstrumentTypes instrumentType, int key)
        {
            if (!Dictionary.ContainsKey(instrumentType))
                return null;

            try
            {
                // TryGetValue on a missing key returns false; the catch turns any other error into
                // null.
                if (Dictionary[instrumentType].TryGetValue(key, out IMercuryVariable variable))
                    return variable;

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Does the specified instrument type define the key provided.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <param name="key">The key.</param>
        /// <returns>
        ///   <c>true</c> if the specified instrument type contains key; otherwise, <c>false</c>.
        /// </returns>
        public bool ContainsKey(MercuryInstrumentTypes instrumentType, int key)
        {
            return Dictionary.ContainsKey(instrumentType) && Dictionary[instrumentType].ContainsKey(key);
        }

        /// <inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Gets the keys defined for a specific instrument type.
        /// </summary>
        /// <param name="instrumentType">Type of the instrument.</param>
        /// <returns>
        /// collection of keys
        /// </returns>
        public ICollection<int> Keys(MercuryInstrumentTypes instrumentType)
        {
            // An instrument type with nothing added yet has no keys, as Find and ContainsKey treat it.
            return Dictionary.ContainsKey(instrumentType) ? Dictionary[instrumentType].Keys : Array.Empty<int>();
        }

        /// <inheritdoc cref="ISignalsService" />
        /// <returns>KeyValuePair collection</returns>
        public IEnumerable<KeyValuePair<int, IMercuryVariable>> GetEnumerator(MercuryInstrumentTypes instrumentType)
        {
            return Dictionary.ContainsKey(instrumentType) ? Dictionary[instrumentType] : (IEnumerable<KeyValuePair<int, IMercuryVariable>>)Array.Empty<KeyValuePair<int, IMercuryVariable>>();
        }

        /// <inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Gets the converter.
        /// </summary>
        /// <value>The converter.</value>
        public IMercuryVariableConverter Converter { get; private set; }

        /// <inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Gets the formatter.
        /// </summary>
        /// <value>The formatter.</value>
        public IMercuryVariableFormatter Formatter { get; private set; }

        /// <inheritdoc cref="ISignalsService" />
        /// <summary>
        /// Gets the factory.
        /// </summary>
        /// <value>The factory.</value>
        public IMercuryVariableFactory Factory { get; private set; }

        #endregion
    }
}
