using Google.Protobuf;
using Unity.Reflect.Data;
using Unity.Reflect.Internal;
using Unity.Reflect.IO;
using Unity.Reflect.Model;
using Unity.Reflect.Source.Utils.Errors;

namespace Unity.Reflect.Utils
{
    public static class DataModelUtils
    {
	    /// <summary>
	    /// Converts from Reflect Data Model (Protobuf) to Reflect SDK data model.
	    /// </summary>
	    ///<param name="key">type of data that needs to be converted</param>
	    /// <param name="buffer">bytes that need to be converted</param>
	    /// <param name="offset">start of array to be read inside buffer</param>
	    /// <param name="length">number of bytes to read from array</param>
	    public static ISyncModel ConvertFromModelToSyncModel(PersistentKey key, byte[] buffer, int offset, int length)
		{
			// The message type is chosen from the key, so the buffer must hold data of the type
			// the key names.
			var message = (Google.Protobuf.IMessage)System.Activator.CreateInstance(InternalUtils.GetSyncModelDescriptor(key).ModelDataType);
			IData data;

			try
			{
				message.MergeFrom(buffer, offset, length);
				data = (IData)message;
			}
			catch (System.Exception ex)
			{
				// A parse failure is reported as a version mismatch, with the protobuf error kept
				// as the inner exception.
				throw new ReflectVersionException(ProtobufVersioning.VersionExceptionMessage(ProtobufVersioning.Version), ex);
			}

			ProtobufVersioning.CheckVersion<IData>(data);

			return data.ToSyncModel();
		}
	}
}
