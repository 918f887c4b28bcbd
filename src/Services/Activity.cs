using System.Runtime.Serialization;

namespace Unity.Reflect.Services
{
    /// <summary>
    /// An operation reported to the local sync service, which lists it to the user and can ask
    /// for it to be cancelled through CancelState.
    /// </summary>
    [DataContract]
    public class Activity
    {
        [DataMember]
        public string ActivityType { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string ParentId { get; set; }

        [DataMember]
        public string Issuer { get; set; }

        [DataMember]
        public string Level { get; set; }

        [DataMember]
        public string Component { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public string ServerId { get; set; }

        [DataMember]
        public string ProjectId { get; set; }

        [DataMember]
        public string SourceId { get; set; }

        [DataMember]
        public string CancelState { get; set; }

        /// <summary>
        /// -1 when the activity has no progress.
        /// </summary>
        [DataMember]
        public int Progress { get; set; }

        /// <summary>
        /// Unix time in seconds.
        /// </summary>
        [DataMember]
        public long CreatedOn { get; set; }

        [DataMember]
        public bool DisplayNotification { get; set; }
    }
}
