/*
 * Keeps Mercury variables under int keys in a concurrent map, building each one through the
 * factory passed to the constructor. Add returns the variable already stored under a key, or else
 * creates one and stores it with GetOrAdd, so a key keeps whichever variable was stored first.
 */
using System;
using System.Collections.Concurrent;
using CalroVex.CommonComponents.Variables;
using CalroVex.MercuryCommonSignalsService.Interfaces;

namespace CalroVex.MercuryCommonSignalsService.Classes
{
    internal class SignalsDictionary : ConcurrentDictionary<int, IMercuryVariable>, ISignalsDictionary
    {
        #region Constructors
        public SignalsDictionary(IMercuryVariableFactory factory)
        {
            if (factory == null)
                throw new ArgumentNullException(nameof(factory));

            Factory = factory;
        }

        public IMercuryVariableFactory Factory { get; private set; }

        public IMercuryVariable Add(int key, IVariablesHandler variablesHandler, Guid id, string unitsString = "", string description = "", object metaData = null)
        {
            if (variablesHandler is null)
                throw new ArgumentNullException(nameof(variablesHandler));

            // The check and the later GetOrAdd are separate steps, so two racing callers may both
            // build a variable; GetOrAdd hands both the one stored.
            if (ContainsKey(key))
                return this[key];

            IMercuryVariable variable = Factory.Create(variablesHandler, id, unitsString, description, metaData);
            // A null from the factory is returned without storing anything, so a later Add for the
            // same key tries again.
            if (variable == null)
                return null;
            try
            {
                variable = GetOrAdd(key, variable);
            }
            catch
            {
                // Any exception from GetOrAdd yields null instead of propagating.
                return null;
            }

            return variable;
        }
        #endregion
    }
}
