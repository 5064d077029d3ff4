// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves.
using System;

namespace CalroVex.CommonComponents.ResultsHandler
{
    /// <summary>
    /// Marks a stored value that stands for a special case rather than a measurement.
    /// </summary>
    [Flags]
    public enum ResultsValueStoredFlags
    {
        None = 0,
        Dne = 1,
        Nan = 2,
        Infinity = 4
    }
}
