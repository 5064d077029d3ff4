// Stand-in for the maker's CalroVex.PrismUtility library, which no registry serves: only what the
// module calls, plus the container that a host hands in.
using Unity;

namespace CalroVex.PrismUtility
{
    /// <summary>
    /// Base of a service resolved from a Unity container.
    /// </summary>
    public abstract class Service
    {
        /// <summary>
        /// Gets or sets the container that resolved the service; the container injects it.
        /// </summary>
        [Dependency]
        public IUnityContainer Container { get; set; }
    }
}
