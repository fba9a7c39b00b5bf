// Stand-in for the SOA framework: the protocols through which clients reach the host's objects.
using System.Collections.Generic;

namespace SOA.Service
{
    /// <summary>Loads the protocols that the "soa" section declares.</summary>
    public static class ServiceRepository
    {
        public static Dictionary<string, Protocol> protocols = new Dictionary<string, Protocol>();

        public static void LoadServices(string baseDirectory)
        {
        }
    }

    /// <summary>A protocol the host serves.</summary>
    public class Protocol
    {
        public void Start()
        {
        }
    }
}
