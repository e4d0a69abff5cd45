/*
 * JSON-backed list of server entries whose lookups tolerate a null list: ExistId returns false,
 * and GetFirstServer returns null when Servers is null or empty.
 */
using System.Collections.Generic;

namespace com.bribevex.Common
{
    // The server list (Configs/ServerListConfig.json); the first entry is the newest server.
    [System.Serializable]
    public class ServerListConfig : JsonData
    {
        [System.Serializable]
        public class ServerData
        {
            public int Id;
        }

        public List<ServerData> Servers = new List<ServerData>();

        public bool ExistId(int id)
        {
            // Linear scan that is true for any entry with the id.
            return Servers != null && Servers.Exists(server => server.Id == id);
        }

        public ServerData GetFirstServer()
        {
            return Servers != null && Servers.Count > 0 ? Servers[0] : null;
        }
    }
}
