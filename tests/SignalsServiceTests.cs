/*
 * Tests the signals service the way a host uses it: each test resolves the module by type name,
 * initializes it and resolves ISignalsService. Variables go into the shared VariablesManager
 * before they are added under instrument types and keys. The tests cover storage and lookup per
 * instrument type, units and descriptions taken from arguments or overrides, and conversion to and
 * from display, including marker values. They also cover formatting, the factory, and the
 * exceptions Add throws for a null handler, an unknown id or a missing unit type.
 */
using System;
using System.Globalization;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.Variables;
using Unity;
using Xunit;
using static CalroVex.InstrumentSupport.MercuryInstrumentTypes;

namespace CalroVex.MercuryCommonSignalsService.Tests
{
    /// <summary>
    /// Each test starts as a host does: a new container, the module loaded by type name and initialized.
    /// </summary>
    public class SignalsServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so each test has its own container,
        /// service, preferences and overrides; only VariablesManager.Instance is shared between
        /// tests.
        /// </summary>
        private readonly IUnityContainer _container = new UnityContainer();
        private readonly ISignalsService _signals;
        private readonly VariablePreferences _preferences = new VariablePreferences { Decimals = 2 };
        private readonly UserOverrides _userOverrides = new UserOverrides();
        private readonly VariablesHandler _handler;
        private readonly UnitType _temperature = new UnitType("degC");

        public SignalsServiceTests()
        {
            Type moduleType = Type.GetType("CalroVex.MercuryCommonSignalsService.Module, CalroVex.MercuryCommonSignalsService", true);
            ((PrismUtility.Module)_container.Resolve(moduleType)).Initialize();
            _signals = _container.Resolve<ISignalsService>();
            _temperature.AddUnits("degF", 1.8, 32);
            _handler = new VariablesHandler(_preferences, _userOverrides);
        }

        /// <summary>
        /// A new Guid on each call keeps variables from different tests apart in the shared
        /// manager, whose AddVariable replaces any variable with the same id.
        /// </summary>
        private static Guid NewVariable(string name, UnitType unitType)
        {
            Guid id = Guid.NewGuid();
            VariablesManager.Instance.AddVariable(new Variable(id, name, unitType));
            return id;
        }

        #region Jobs

        [Fact]
        public void Initialize_RegistersOneSharedSignalsService()
        {
            // A second Resolve returns the same instance, so the service is registered as one
            // shared instance rather than built anew each time.
            Assert.Same(_signals, _container.Resolve<ISignalsService>());
            Assert.NotNull(_signals.Converter);
            Assert.NotNull(_signals.Formatter);
            Assert.NotNull(_signals.Factory);
        }

        [Fact]
        public void Add_BuildsDescriptionUnitsAndValueSettings_AndReturnsTheStoredVariableForAKeyThatIsThere()
        {
            Guid id = NewVariable("Furnace", _temperature);
            object metaData = new object();

            IMercuryVariable described = _signals.Add(Controller, 1, _handler, id, "degF", "Zone 1", metaData);
            Assert.Equal("Zone 1", described.Description);
            Assert.Equal("degF", described.BaseUnits);
            // ValueSettings carries the units string that was given to Add.
            Assert.Equal("degF", described.ValueSettings.Value.Units);
            Assert.Same(metaData, described.MetaData);

            IMercuryVariable withUnits = _signals.Add(Controller, 2, _handler, id, "degF");
            Assert.Equal("Furnace", withUnits.Description);
            Assert.Equal("degF", withUnits.BaseUnits);

            IMercuryVariable plain = _signals.Add(Controller, 3, _handler, id);
            // Without a units string, BaseUnits falls back to the unit type's base units, and
            // ValueSettings holds a value whose null Units means base units.
            Assert.Equal("degC", plain.BaseUnits);
            Assert.Null(plain.ValueSettings.Value.Units);

            // When the key is already there, Add returns the stored variable, and the new
            // variable's id is ignored.
            Assert.Same(described, _signals.Add(Controller, 1, _handler, NewVariable("Other", _temperature)));
        }

        [Fact]
        public void Add_WithNameOverride_TakesTheDescriptionFromTheOverride()
        {
            // The two empty strings are the units and the description; the name override is used
            // in place of the variable's own name.
            IMercuryVariable variable = _signals.Add(Controller, 1, _handler, NewVariable("Line", _temperature), "", "", "Main line");

            Assert.Equal("Main line", variable.Description);
        }

        [Fact]
        public void Lookups_KeepInstrumentTypesApart()
        {
            Guid id = NewVariable("Furnace", _temperature);
            IMercuryVariable controller = _signals.Add(Controller, 1, _handler, id);
            // The same key under two instrument types holds two separate variables.
            IMercuryVariable recorder = _signals.Add(Recorder, 1, _handler, id, "degF");

            Assert.Same(controller, _signals.Find(Controller, 1));
            Assert.Same(recorder, _signals.Find(Recorder, 1));
            Assert.True(_signals.ContainsKey(Controller, 1));
            Assert.False(_signals.ContainsKey(Controller, 2));
            Assert.Equal(new[] { 1 }, _signals.Keys(Controller));
            Assert.Same(controller, Assert.Single(_signals.GetEnumerator(Controller)).Value);

            Assert.True(_signals.Remove(Controller, 1));
            // Remove gives true only while the key is present, so a second call gives false.
            Assert.False(_signals.Remove(Controller, 1));
            Assert.Null(_signals.Find(Controller, 1));
            Assert.Same(recorder, _signals.Find(Recorder, 1));
        }

        [Fact]
        public void Converter_ToDisplayThenFromDisplay_GivesTheValueBack()
        {
            IMercuryVariable variable = _signals.Add(Controller, 1, _handler, NewVariable("Furnace", _temperature), "degF");
            double value = 100;

            _signals.Converter.ToDisplay(variable, ref value);
            // 100 * 1.8 + 32 = 212; the comparison uses 9 decimal places because the arithmetic is
            // floating point.
            Assert.Equal(212, value, 9);

            Assert.Equal(ResultsValueStoredFlags.None, _signals.Converter.FromDisplay(variable, ref value));
            // (212 - 32) / 1.8 = 100, and a plain value gets no flag.
            Assert.Equal(100, value, 9);
        }

        /// <summary>
        /// Each display marker gets its own flag and replacement value; 1.03e37 becomes 1e35 rather
        /// than NaN.
        /// </summary>
        [Theory]
        [InlineData(1.01e37, ResultsValueStoredFlags.Dne, double.NaN)]
        [InlineData(1.02e37, ResultsValueStoredFlags.Nan, double.NaN)]
        [InlineData(1.03e37, ResultsValueStoredFlags.Infinity, 1e35)]
        public void Converter_FromDisplay_FlagsAndReplacesMarkers(double value, ResultsValueStoredFlags flags, double expected)
        {
            IMercuryVariable variable = _signals.Add(Controller, 1, _handler, NewVariable("Furnace", _temperature), "degF");

            Assert.Equal(flags, _signals.Converter.FromDisplay(variable, ref value));
            Assert.Equal(expected, value);
        }

        [Fact]
        public void Formatter_FormatsAsThePreferencesSay()
        {
            IMercuryVariable variable = _signals.Add(Controller, 1, _handler, NewVariable("Furnace", _temperature));
            // Decimals changes after Add, and the output still follows it, because Format is
            // handed these preferences at call time.
            _preferences.Decimals = 3;

            // The expected string uses the same culture as the formatter, so the test passes in
            // any locale.
            Assert.Equal(1.23456.ToString("F3", CultureInfo.CurrentCulture), _signals.Formatter.Format(_preferences, variable, 1.23456));
        }

        [Fact]
        public void Factory_CreatesANewVariableWithoutStoringIt()
        {
            Guid id = NewVariable("Furnace", _temperature);

            IMercuryVariable variable = _signals.Factory.Create(_handler, id, "degF", "Made", null);

            Assert.Equal("Made", variable.Description);
            Assert.Equal("degF", variable.BaseUnits);
            // Each Create returns a new instance, and nothing is stored under Controller's key 0.
            Assert.NotSame(variable, _signals.Factory.Create(_handler, id, "degF", "Made", null));
            Assert.False(_signals.ContainsKey(Controller, 0));
        }

        [Fact]
        public void Units_FollowPreferencesAndThenAUserOverride()
        {
            Guid id = NewVariable("Furnace", _temperature);
            IMercuryVariable variable = _signals.Add(Controller, 1, _handler, id);
            // With no preference and no user override, the units are the unit type's base units.
            Assert.Equal("degC", variable.Units);

            _preferences.SetPreferredUnits(_temperature, "degF");
            Assert.Equal("degF", variable.Units);

            // The user override comes before the preference even though the degC type has no K
            // units; Units is read again on each access, so later changes show up.
            _userOverrides.SetUnits(id, "K");
            Assert.Equal("K", variable.Units);
        }

        #endregion

        #region Error paths and branches

        [Fact]
        public void Add_WithNullHandlerOrUnknownId_ThrowsArgumentNullException()
        {
            // A null handler and an id that the manager doesn't know both throw
            // ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => _signals.Add(Controller, 1, null, NewVariable("Furnace", _temperature)));
            Assert.Throws<ArgumentNullException>(() => _signals.Add(Controller, 1, _handler, Guid.NewGuid()));
        }

        [Fact]
        public void Add_WithoutUnitType_ThrowsArgumentNullExceptionWithTheResourceMessage()
        {
            // StartsWith allows for the parameter name that ArgumentNullException adds to its
            // message.
            var exception = Assert.Throws<ArgumentNullException>(() => _signals.Add(Controller, 1, _handler, NewVariable("Bare", null)));

            Assert.StartsWith("Cannot build units string from variable units because unit type has not been defined.", exception.Message);
        }

        [Fact]
        public void UnknownUnits_GiveNoValueSettings_AndTheConverterLeavesValues()
        {
            // The degC type has no furlong units, so GetUnitsSettings gives null, ValueSettings
            // has no value, and both conversions leave 100 unchanged.
            IMercuryVariable variable = _signals.Add(Controller, 1, _handler, NewVariable("Furnace", _temperature), "furlong");
            double value = 100;

            Assert.False(variable.ValueSettings.HasValue);
            _signals.Converter.ToDisplay(variable, ref value);
            Assert.Equal(ResultsValueStoredFlags.None, _signals.Converter.FromDisplay(variable, ref value));
            Assert.Equal(100, value);
        }

        [Fact]
        public void Lookups_OnAnInstrumentTypeWithNothingAdded_GiveNullOrFalse()
        {
            // Nothing has been added for Analyzer, so these lookups give null or false rather than
            // throwing.
            Assert.Null(_signals.Find(Analyzer, 1));
            Assert.False(_signals.ContainsKey(Analyzer, 1));
            Assert.False(_signals.Remove(Analyzer, 1));
        }

        #endregion
    }
}
