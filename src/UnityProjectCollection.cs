using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Unity.Reflect
{
    /// <summary>
    /// A collection of UnityProject with a Status and an optional ErrorMessage
    /// </summary>
    public class UnityProjectCollection : IEnumerable<UnityProject>
    {
        /// <summary>
        /// Defines the status of the current service status to determine possible failure causes
        /// </summary>
        public enum StatusOption
        {
            /// <summary>
            /// indicates that the server contacted for connection succeeded. The list might be empty or contains the server result
            /// </summary>
            Success,
            /// <summary>
            /// indicates that the server contacted for connection refused the credentials provided
            /// </summary>
            AuthenticationError,
            /// <summary>
            /// indicates that the server contacted for connection declined because the user is not in the right organization
            /// </summary>
            ComplianceError,
            /// <summary>
            /// indicates that the server contacted for connection has encountered a connection problem
            /// </summary>
            ConnectionError,
        }

        private readonly List<UnityProject> m_UnityProjects;

        /// <summary>
        /// The status of the current list of available projects
        /// </summary>
        public StatusOption Status { get; }

        /// <summary>
        /// The associated error message in case it fails
        /// </summary>
        public string ErrorMessage { get; }

        /// <summary>
        /// Constructor of the UnityProjectCollection class
        /// </summary>
        /// <param name="projects">List of projects for the collection</param>
        /// <param name="status">Status of the project list</param>
        /// <param name="errorMessage">ErrorMessage associated with the project list</param>
        public UnityProjectCollection(IEnumerable<UnityProject> projects, StatusOption status, string errorMessage)
        {
            // ToList copies the sequence once. Later changes to the source do not reach the
            // collection, and a lazy query is evaluated only here. A null projects argument
            // throws.
            m_UnityProjects = projects.ToList();
            Status = status;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// An enumerator object used to enumerate the objects contained in the collection
        /// </summary>
        public IEnumerator<UnityProject> GetEnumerator() => m_UnityProjects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
