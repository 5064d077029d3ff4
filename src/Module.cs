using System.Collections.Concurrent;
using System.Collections.Generic;
using CalroVex.InstrumentSupport;
using CalroVex.MercuryCommonSignalsService.Classes;
using CalroVex.MercuryCommonSignalsService.Interfaces;
using CalroVex.PrismUtility;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace CalroVex.MercuryCommonSignalsService
{
    /// <summary>
    /// Mercury Common signals Service Module - aggregates and registers all the system's core classes
    /// </summary>
    /// <seealso cref="CalroVex.PrismUtility.Module" />
    internal class Module : PrismUtility.Module
    {
        #region Overridden Methods

        /// <inheritdoc />
        /// <summary>
        /// Initializes the <see cref="Module" /> instance.
        /// </summary>
        public override void Initialize()
        {
            // Each Register call maps an interface to its class; the lifetime comes from the base
            // module, not from anything here.
            Register<IMercuryVariable, MercuryVariable>();
            Register<IBuildDescriptionRule, BuildDescriptionRule>();
            Register<IBuildBaseUnitsRule, BuildBaseUnitsRule>();
            Register<IBuildValueSettingsRule, BuildValueSettingsRule>();
            Register<IMercuryVariableConverter, MercuryVariableConverter>();
            Register<IMercuryVariableFormatter, MercuryVariableFormatter>();
            Register<IMercuryVariableFactory, MercuryVariableFactory>();

            // No lifetime manager is given, so every resolve builds a new signals dictionary, one
            // per instrument type.
            Container
                .RegisterType<ISignalsDictionary, SignalsDictionary>();

            // The empty InjectionConstructor makes Unity use the parameterless ConcurrentDictionary
            // constructor, so every resolve yields an empty map that concurrent callers may share.
            Container
                .RegisterType<IDictionary<MercuryInstrumentTypes, ISignalsDictionary>, ConcurrentDictionary<MercuryInstrumentTypes, ISignalsDictionary>>(
                    new InjectionConstructor());

            // Registered as a container singleton so every consumer shares one set of
            // per-instrument dictionaries.
            Container
                .RegisterType<ISignalsService, SignalsService>(new ContainerControlledLifetimeManager()
                );
        }
        #endregion
    }
}
