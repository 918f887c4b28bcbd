using System;
using Unity.Reflect.ProjectServer.Services;

namespace Unity.Reflect
{
    /// <summary>
    /// Contains token, permission, and URL information for a shared project.
    /// </summary>
    public class SharingLinkInfo
    {
        /// <summary>
        /// Authoritative part of a sharing link URL
        /// </summary>
        public string Domain { get; }

        /// <summary>
        /// Unique project identifier (that can be not public by default)
        /// </summary>
        public string LinkToken { get; }

        /// <summary>
        /// Represents different permission levels that users can have
        /// </summary>
        public LinkPermission Permission { get; }

        /// <summary>
        /// The authoritative URL of the shared link
        /// </summary>
        /// <remarks>This property is useful to publish the shared link elsewhere (intranet, public mail...)</remarks>
        public Uri Uri { get; }

        internal SharingLinkInfo(GetLinkResponse linkResponse)
        {
            // Permission is cast from the response value without a range check.
            Domain = linkResponse.Domain;
            LinkToken = linkResponse.LinkToken;
            Permission = (LinkPermission)linkResponse.Permission;
            // new Uri throws on a null or malformed response URI, so a bad response fails
            // construction rather than producing a partial link.
            Uri = new Uri(linkResponse.Uri);
        }
    }
}
