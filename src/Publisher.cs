using System;

namespace Unity.Reflect
{
    /// <summary>
    /// A class providing methods used to publish information about the source
    /// </summary>
    public static class Publisher
    {
        /// <summary>
        /// The method to call in order to initiate the connection between the client and the Reflect services.
        /// </summary>
        /// <param name="sourceName">The readable name of the source that is to be sent to the Reflect server.</param>
        /// <param name="sourceId">The ID of the source that is being connected with the Reflect server.</param>
        /// <param name="settings">Additional settings for this publisher like <see cref="PublisherSettings"/></param>
        /// <param name="supportMonitoring">Whether or not host should support monitoring events</param>
        /// <exception cref="PublisherClientAlreadyAttachedException">Thrown when the client calls this method before calling the <see cref="Close"/> method</exception> 
        /// <returns>An open <see cref="IPublisherClient"/> session</returns>
        public static IPublisherClient OpenClient(
            string sourceName,
            string sourceId,
            PublisherSettings settings,
            bool supportMonitoring = true)
        {
            // Declared outside the try so the catch can dispose a client whose constructor
            // succeeded but whose session creation failed.
            Services.Client.PublisherClient client = null;
            try
            {
                client = new Services.Client.PublisherClient(settings);
                // If CreateSession throws, the half-built client would otherwise leak its
                // resources, which is why the catch disposes it.
                client.CreateSession(sourceName, sourceId, supportMonitoring);
                return client;
            }
            catch
            {
                // The null check covers a throw from the constructor itself, when there is nothing
                // to dispose.
                client?.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The method called to initiate the connection bewteen the client and the Reflect services.
        /// </summary>
        /// <param name="sourceName">The readable name of the source that is to be sent to the Reflect server.</param>
        /// <param name="sourceId">The ID of the source that is being connected wiht the Reflect server.</param>
        /// <param name="pluginName">The name of the DCC/application the plugin is made for.</param>
        /// <param name="pluginVersion">The version of this plugin.</param>
        /// <param name="settings">Additional settings for this publisher like <see cref="PublisherSettings"/></param>
        /// <param name="type">The type of this publication.</param>
        /// <exception cref="PublisherClientAlreadyAttachedException">Thrown when the client calls this method before calling the <see cref="Close"/> method</exception> 
        /// <returns>An open <see cref="PublisherClient"/> session</returns>
        [Obsolete("Use the method that takes only a PublisherSettings parameter")]
        public static IPublisherClient OpenClient(
            string sourceName,
            string sourceId,
            string pluginName,
            Version pluginVersion,
            PublisherSettings settings,
            PublishType type = PublishType.Export)
        {
            // These assignments mutate the caller's settings object, so the caller sees the plugin
            // name, version and type written into it after the call.
            settings.PluginName = pluginName;
            settings.PluginVersion = pluginVersion;
            settings.PublishType = type;
            
            // supportMonitoring is not passed, so this overload always opens with its default of
            // true.
            return OpenClient(sourceName, sourceId, settings);
        }

        /// <summary>
        /// The method called to initiate the connection bewteen the client and the Reflect services.
        /// </summary>
        /// <param name="project">The project information required to connect to the Reflect service while viewing the project.</param>
        /// <param name="user">The information about the user viewing the project.</param>
        /// <param name="sourceName">The readable name of the source that is to be sent to the Reflect server.</param>
        /// <param name="sourceId">The ID of the source that is being connected wiht the Reflect server.</param>
        /// <param name="pluginName">The name of the DCC/application the plugin is made for.</param>
        /// <param name="settings">Additional settings for this publisher like <see cref="PublisherSettings"/></param>
        /// <exception cref="PublisherClientAlreadyAttachedException">Thrown when the client calls this method before calling the <see cref="Close"/> method</exception> 
        /// <returns>An open <see cref="PublisherClient"/> session</returns>
        [Obsolete("Use the method that takes only a PublisherSettings parameter")]
        public static IPublisherClient OpenClient(UnityProject project, UnityUser user, string sourceName, string sourceId, string pluginName, PublisherSettings settings)
        {
            // The caller's settings are mutated here as well, before the call is forwarded to the
            // overload above.
            settings.TargetProject = project;
            settings.User = user;
            return OpenClient(sourceName, sourceId, pluginName, new Version("1.0.0.0"), settings, PublishType.Export);
        }
    }
}
