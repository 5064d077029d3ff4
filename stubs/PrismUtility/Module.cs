// Stand-in for the maker's CalroVex.PrismUtility library, which no registry serves: only what the
// module calls, plus the container that a host hands in.
using Unity;

namespace CalroVex.PrismUtility
{
    /// <summary>
    /// Base of a module that a host resolves from its Unity container and initializes.
    /// </summary>
    public abstract class Module
    {
        #region Properties

        /// <summary>
        /// Gets or sets the container the module registers its types in; the container injects it.
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Registers the module's types.
        /// </summary>
        public abstract void Initialize();

        /// <summary>
        /// Maps an interface to its class with the container's default, transient lifetime.
        /// </summary>
        protected void Register<TInterface, TClass>() where TClass : TInterface
        {
            Container.RegisterType<TInterface, TClass>();
        }
        #endregion
    }
}
