/*
 * Gives an int-keyed map of Mercury variables an Add taking a handler and Guid; units and
 * description default to empty, metadata to null.
 */
using System;
using System.Collections.Generic;
using CalroVex.CommonComponents.Variables;

namespace CalroVex.MercuryCommonSignalsService.Interfaces
{
    /// <seealso cref="IDictionary{TKey,TValue}" />
    internal interface ISignalsDictionary : IDictionary<int, IMercuryVariable>
    {
        IMercuryVariable Add(int key, IVariablesHandler variablesHandler, Guid id, string unitsString = "", string description = "", object metaData = null);
    }
}
