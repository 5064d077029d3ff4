// Stand-in for the maker's CalroVex.InstrumentSupport library, which no registry serves.
namespace CalroVex.InstrumentSupport
{
    /// <summary>
    /// The kinds of instrument that signals are kept for.
    /// </summary>
    public enum MercuryInstrumentTypes
    {
        Controller,
        Recorder,
        Analyzer
    }
}
