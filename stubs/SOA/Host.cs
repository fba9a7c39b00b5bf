// Stand-in for the SOA framework: the parts of the service host that the program starts.
// The registry and the scheduler of the real host have nothing to do here: no service is
// registered with another host and the configured schedule holds no job.
using SOA.Config;

namespace SOA.Service
{
    /// <summary>A service the host starts after the objects are loaded.</summary>
    public interface IAppService
    {
        void Start();
    }

    /// <summary>The host's service factory; the program only creates it.</summary>
    public class ServiceFactory
    {
    }
}

namespace SOA.Registry
{
    /// <summary>Registration with other hosts: nothing to register in this stand-in.</summary>
    public static class ServiceRegistry
    {
        public static void Initialize(ConfigHandler config) { }
        public static void Start() { }
    }
}

namespace SOA.Schedule
{
    /// <summary>The host's job scheduler: the stand-in runs no scheduled job.</summary>
    public static class ScheduleService
    {
        public static void Initialize(ConfigHandler config) { }
        public static void Start() { }
    }
}
