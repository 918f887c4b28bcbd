using System;
using System.IO;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Unity.Reflect.Utils
{
    /// <summary>
    /// JSON reading and writing of the library's [DataContract] classes: only their [DataMember]
    /// members are written and read.
    /// </summary>
    static class JsonConverter
    {
        static readonly JsonSerializerSettings s_Settings = new JsonSerializerSettings { ContractResolver = new DataContractResolver() };

        public static string Serialize(object value) => JsonConvert.SerializeObject(value, s_Settings);

        public static T Deserialize<T>(string json) => JsonConvert.DeserializeObject<T>(json, s_Settings);

        /// <summary>
        /// Reads the stream from its position as UTF-8 JSON; the stream is left open.
        /// </summary>
        public static T Deserialize<T>(Stream stream)
        {
            return JsonSerializer.Create(s_Settings).Deserialize<T>(new JsonTextReader(new StreamReader(stream)));
        }

        /// <summary>
        /// Like the data contract serializer, creates a [DataContract] object without running a
        /// constructor when it has no parameterless one (e.g. PublisherSettings).
        /// </summary>
        class DataContractResolver : DefaultContractResolver
        {
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                var contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && objectType.IsDefined(typeof(DataContractAttribute), false))
                {
                    contract.DefaultCreator = () => FormatterServices.GetUninitializedObject(objectType);
                }
                return contract;
            }
        }
    }
}
