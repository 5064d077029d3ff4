/*
 * Runs a host's path end to end: it resolves the module from a new Unity container by its
 * assembly-qualified type name and initializes it. It then puts two variables with unit types into
 * the shared VariablesManager and builds a handler from preferences and user overrides. Finally it
 * uses ISignalsService to add, find, print, convert and format them. Initialize has to run before
 * ISignalsService is resolved, and the variables have to be in the manager before Add, because the
 * handler looks them up there by id.
 */
using System;
using CalroVex.CommonComponents.ResultsHandler;
using CalroVex.CommonComponents.Variables;
using CalroVex.InstrumentSupport;
using Unity;

namespace CalroVex.MercuryCommonSignalsService.Example
{
    /// <summary>
    /// Does a host's part: loads the module into a Unity container, gives it variables and uses the signals service.
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            // Load the module by type name, as a Prism host does, and let it register its types.
            IUnityContainer container = new UnityContainer();
            // With throwOnError true, a type or assembly that can't be found throws here rather
            // than giving null to the cast; Resolve builds the module and injects its Container
            // property.
            Type moduleType = Type.GetType("CalroVex.MercuryCommonSignalsService.Module, CalroVex.MercuryCommonSignalsService", true);
            ((PrismUtility.Module)container.Resolve(moduleType)).Initialize();

            // The host's variables.
            var temperature = new UnitType("degC");
            // Factor 1.8 and offset 32 mean 100 degC shows as 100 * 1.8 + 32 = 212 degF.
            temperature.AddUnits("degF", 1.8, 32);
            var pressure = new UnitType("kPa");
            pressure.AddUnits("bar", 0.01, 0);
            Guid furnaceId = Guid.NewGuid(), lineId = Guid.NewGuid();
            VariablesManager.Instance.AddVariable(new Variable(furnaceId, "Furnace temperature", temperature));
            VariablesManager.Instance.AddVariable(new Variable(lineId, "Line pressure", pressure));

            var preferences = new VariablePreferences { Decimals = 2 };
            // With no user override, the line variable's current units become bar, and 101.325 kPa
            // converts to 1.01325 bar.
            preferences.SetPreferredUnits(pressure, "bar");
            var handler = new VariablesHandler(preferences, new UserOverrides());

            var signals = container.Resolve<ISignalsService>();
            IMercuryVariable furnace = signals.Add(MercuryInstrumentTypes.Controller, 1, handler, furnaceId, "degF");
            signals.Add(MercuryInstrumentTypes.Controller, 2, handler, lineId, "", "", "Main line pressure");
            IMercuryVariable line = signals.Find(MercuryInstrumentTypes.Controller, 2);

            Print(signals.Find(MercuryInstrumentTypes.Controller, 1));
            Print(line);
            Console.WriteLine("Controller keys: " + string.Join(", ", signals.Keys(MercuryInstrumentTypes.Controller)));

            double value = 100;
            // 100 becomes 212 here, and FromDisplay below turns it back into 100 with flags None.
            signals.Converter.ToDisplay(furnace, ref value);
            Console.WriteLine($"100 degC to display: {value} {furnace.BaseUnits}");
            ResultsValueStoredFlags flags = signals.Converter.FromDisplay(furnace, ref value);
            Console.WriteLine($"back from display: {value} degC ({flags})");

            // The tests expect this display value to come back flagged Dne and replaced by NaN.
            double marker = 1.01e37;
            flags = signals.Converter.FromDisplay(furnace, ref marker);
            Console.WriteLine($"1.01e37 from display: {marker} ({flags})");

            Console.WriteLine("101.325 formatted: " + signals.Formatter.Format(preferences, line, 101.325));
        }

        private static void Print(IMercuryVariable variable)
        {
            Console.WriteLine($"{variable.Description}: base units {variable.BaseUnits}, current units {variable.Units}");
        }
    }
}
