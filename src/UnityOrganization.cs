using System;

namespace Unity.Reflect
{
    /// <summary>
    /// Information about the user's Reflect organization
    /// </summary>
    [Serializable]
    public class UnityOrganization
    {
        /// <summary>
        /// Initializes a new <see cref="UnityOrganization"/> instance
        /// </summary>
        /// <param name="id">The unique organization ID of the user</param>
        /// <param name="name">The display name of the organization of the user</param>
        public UnityOrganization(string id, string name)
        {
            // Neither value is validated, so null ids and names are kept as given.
            Id = id;
            Name = name;
        }

        /// <summary>
        /// The unique identifier of the organization
        /// </summary>
        public string Id { get; }

        /// <summary>
        /// The readable name of the organization
        /// </summary>
        public string Name { get; }
    }
}
