// Stand-in for the maker's CalroVex.CommonComponents library, which no registry serves: only the
// members the module calls, plus what a host needs to fill them.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CalroVex.CommonComponents.Variables
{
    /// <summary>
    /// A kind of quantity: its base units and other units, each a factor and offset from the base units.
    /// </summary>
    public class UnitType
    {
        private readonly string _baseUnits;
        private readonly Dictionary<string, Tuple<double, double>> _units = new Dictionary<string, Tuple<double, double>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitType" /> class.
        /// </summary>
        public UnitType(string baseUnits)
        {
            _baseUnits = baseUnits;
            AddUnits(baseUnits, 1, 0);
        }

        /// <summary>
        /// Gets the base units.
        /// </summary>
        public string GetBaseUnits(CultureInfo culture)
        {
            return _baseUnits;
        }

        /// <summary>
        /// Adds units in which a value is the base value times the factor plus the offset.
        /// </summary>
        public void AddUnits(string units, double factor, double offset)
        {
            _units[units] = Tuple.Create(factor, offset);
        }

        /// <summary>
        /// Gets the factor and offset of known units, or null for unknown ones; null or empty units are the base units.
        /// </summary>
        public Tuple<double, double> GetConversion(string units)
        {
            return _units.TryGetValue(String.IsNullOrEmpty(units) ? _baseUnits : units, out Tuple<double, double> conversion) ? conversion : null;
        }
    }

    /// <summary>
    /// The units a value is shown in; <c>new ValueSettings()</c> means base units, no conversion.
    /// </summary>
    public struct ValueSettings
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueSettings" /> struct.
        /// </summary>
        public ValueSettings(string units)
        {
            Units = units;
        }

        /// <summary>
        /// Gets the units, or null for the base units.
        /// </summary>
        public string Units { get; }
    }
}
