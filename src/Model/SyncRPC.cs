/*
 * Holds the name of an RPC attached to a SyncObject and converts it to and from RPCData; FromData
 * returns null for null data, so an absent RPC stays absent.
 */
using Unity.Reflect.Data;
using Unity.Reflect.Internal;

namespace Unity.Reflect.Model
{
    /// Represents a SyncRPC in the Sync hierarchy
    public class SyncRPC
    {
        public string Name { get; set; }

        internal static SyncRPC FromData(RPCData data)
        {
            if (data == null)
                return null;

            return new SyncRPC(data.Name);
        }

        internal RPCData ToData()
        {
            return new RPCData
            {
                Name = Name,
            };
        }

        public SyncRPC(string name)
        {
            Name = name;
        }
    }
}
