using System;
using System.Collections.Generic;
using System.Linq;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect
{
    /// <summary>
    /// Information about a project on Reflect
    /// </summary>
    /// <remarks>
    /// Represents a project with a unique project ID that has the same settings across devices, such as viewers and publishers, and includes these properties.
    /// A UnityProject:
    /// 
    /// - Includes a project ID 
    /// - May have a <see cref="UnityOrganization"/>
    /// - Requires a <see cref="UnityProjectHost"/> to connect viewer users to a server that hosts the project
    /// </remarks>
    public class UnityProject
    {
        /// <summary>
        /// The unique identifier of the project
        /// </summary>
        public string ProjectId { get; }

        /// <summary>
        /// The display name of the project
        /// </summary>
        public string Name { get; }


        /// <summary>
        /// Indicates whether the client is currently syncing with the project.
        /// </summary>
        public bool IsConnectedToServer { get; internal set; }

        /// <summary>
        /// The organization the project belongs to. 
        /// </summary>
        /// <remarks>Publishers may release content for Organizational projects so the users from the organization can then view the project</remarks>
        public UnityOrganization Organization { get; }

        /// <summary>
        /// Gets the host assigned for the specified project.
        /// </summary>
        /// <remarks>
        /// The host (also known as the server or sync server) is the program that connects the
        /// user and their client to the Reflect service and where the project hosts automatically.
        /// </remarks>
        public UnityProjectHost Host { get; }
        /// <summary>
        /// Most recent timestamp out of all the sources published for this project
        /// </summary>
        public DateTime LastPublished { get; internal set; }
        /// <summary>
        /// Is a list of the HostedProject's AccessTypes. It indicates what the user is allowed to do on a project.
        /// </summary>
        public IEnumerable<AccessType> AccessSet { get; }

        /// <summary>
        /// This is set only by the internal HostedProject constructor; projects built through the
        /// public constructors leave it null.
        /// </summary>
        internal HostedProject HostedProjectData { get; }

        /// <summary>
        /// Actual token required by a publisher to publish its content into Reflect. 
        /// </summary>
        public string LinkToken { get; }

        /// <summary>
        /// The hosted location of the project
        /// </summary>
        public Uri Uri { get; }

        /// <summary>
        /// The constructor that initializes all the fields in a project from the Reflect.
        /// </summary>
        /// <param name="host">The host (server) configuration to use for this project (optional).</param>
        /// <param name="projectId">The unique identifier of the project (required).</param>
        /// <param name="projectName">The display name of the project (required).</param>
        /// <param name="organization">The organization that the project belongs to (optional).</param>
        public UnityProject(UnityProjectHost host, string projectId, string projectName, UnityOrganization organization = null)
        {
            Host = host;
            ProjectId = projectId;
            Name = projectName;
            Organization = organization;
        }

        /// <summary>
        /// A Constructor to create a default project on the host "LocalService" and initializes all the fields using Reflect
        /// </summary>
        /// <param name="projectId">The unique identifier of the project (required).</param>
        /// <param name="projectName">The display name of the project (required).</param>
        public UnityProject(string projectId, string projectName): this(UnityProjectHost.LocalService, projectId, projectName) { }

        /// <summary>
        /// Level of each user's permisson in the project
        /// </summary>
        public enum AccessType
        {
            /// <summary>
            /// The explicit values must match the numeric access codes received from the server,
            /// because the internal constructor casts them directly. Renumbering these members
            /// would silently remap permissions.
            /// </summary>
            View = 0,
            Publish = 1,
            Delete = 2,
            Share = 3,
            CreateAnnotations = 4,
            ManageAnnotations = 5,
            StartPresentation = 6,
            GoOffline = 7,
            LeavePresentation = 8,
            TakeOverPresentation = 9,
            MuteOthers = 10
        }

        /// <summary>
        /// A project built here inherits its host from hostedProject.SyncServer. A null SyncServer
        /// or Project throws before any of the body runs.
        /// </summary>
        internal UnityProject(HostedProject hostedProject, bool isConnected = false) :
            this(
                new UnityProjectHost(hostedProject.SyncServer),
                hostedProject.Project.Id,
                hostedProject.Project.Name)
        {
            HostedProjectData = hostedProject;
            IsConnectedToServer = isConnected;
            LinkToken = hostedProject.Project.LinkToken;
            
            // Uri stays null when the server sends an empty or null string. A non-empty but
            // malformed string throws UriFormatException.
            if (!string.IsNullOrEmpty(hostedProject.Project.Uri))
                Uri = new Uri(hostedProject.Project.Uri);

            LastPublished = ExtractLastPublishedDate(hostedProject);

            // Organization is created only when an organization id is present, so projects with no
            // organization keep a null Organization.
            if (!string.IsNullOrEmpty(hostedProject.Project.OrganizationId))
                Organization = new UnityOrganization(hostedProject.Project.OrganizationId, hostedProject.Project.OrganizationName);

            // The HashSet drops duplicate access codes; for example, an access list of 0, 1, 1
            // yields {View, Publish}. Unknown codes are cast through as undefined enum values.
            var accessSet = new HashSet<AccessType>();
            foreach (var access in hostedProject.Project.AccessList)
            {
                accessSet.Add((AccessType)access);
            }

            AccessSet = accessSet;
        }

        /// <summary>
        /// Returns the latest source publication time, or default(DateTime), which is
        /// DateTime.MinValue, when the project has no sources.
        /// </summary>
        internal static DateTime ExtractLastPublishedDate(HostedProject hostedProject)
        {
            var orderedDates = hostedProject.SourceList.Select(s => s.LastPublished.ToDateTime()).OrderBy(dt => dt);
            return orderedDates.LastOrDefault();
        }
    }
}
