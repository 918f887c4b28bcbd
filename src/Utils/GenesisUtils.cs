using System;
using System.Collections.Generic;

namespace Unity.Reflect.Utils
{
	public static class GenesisUtils
	{
		static readonly Dictionary<Service, string> m_GenesisSubDomainMapping = new Dictionary<Service, string>
		{
			{Service.Api, "api"},
			{Service.Frontend, "id"}
		};

		static readonly Dictionary<RegionUtils.Provider, string> m_GenesisDomainMapping = new Dictionary<RegionUtils.Provider, string>
		{
			{RegionUtils.Provider.Usa, "cloud-us.example"},
			{RegionUtils.Provider.China, "cloud-cn.example"}
		};

		enum GenesisEnvironment
		{
			Int,
			Staging,
			Production
		}

		internal enum Service
		{
			Api,
			Frontend
		}

        internal static string GetAddress(RegionUtils.Provider provider, Service backendType)
		{
			var subDomain = m_GenesisSubDomainMapping[backendType];
			var mainDomain = m_GenesisDomainMapping[provider];

			// Every cloud environment maps to Production here, so the Int and Staging addresses
			// below are never produced.
			var cloudToGenesisEnvironmentMapping = new Dictionary<CloudEnvironment, GenesisEnvironment>
			{
				{CloudEnvironment.LocalDebug, GenesisEnvironment.Production},
				{CloudEnvironment.Development, GenesisEnvironment.Production},
				{CloudEnvironment.Int, GenesisEnvironment.Production},
				{CloudEnvironment.Staging, GenesisEnvironment.Production},
				{CloudEnvironment.Production, GenesisEnvironment.Production}
			};
			
			var genesisToAddressMapping = new Dictionary<GenesisEnvironment, string>
			{
				{GenesisEnvironment.Int, $"https://{subDomain}-int.{mainDomain}"},
				{GenesisEnvironment.Staging, $"https://{subDomain}-staging.{mainDomain}"},
				{GenesisEnvironment.Production, $"https://{subDomain}.{mainDomain}"}
			};

			var cloudEnv = CloudConfiguration.GetEnvironment();
			var genEnv = cloudToGenesisEnvironmentMapping[cloudEnv];
			return genesisToAddressMapping[genEnv];
		}

		/// <summary>
		/// Gets the url that Genesis has to display when the user wants to login.
		/// </summary>
		public static Uri GetLoginUrl(RegionUtils.Provider provider)
        {
	        return new Uri($"{GetAddress(provider, Service.Api)}/v1/oauth2/authorize?client_id=YOUR_CLIENT_ID&response_type=rsa_jwt&state=hello&redirect_uri=reflect://implicit/callback/login/");
        }

		/// <summary>
		/// Gets the url that Genesis has to display when the user wants to logout.
		/// </summary>
		public static Uri GetLogoutUrl(RegionUtils.Provider provider, Uri redirectUrl = null)
		{
			if (redirectUrl == null)
			{
				// This should never happen; the redirectUrl Uri instance should always be passed by the caller!
				redirectUrl = new Uri( provider == RegionUtils.Provider.China
					? "https://cloud-cn.example/product/reflect"
					: "https://cloud-us.example/products/reflect");
			}
			// The redirect address is escaped, so its own query stays inside the parameter.
			return new Uri($"{GetAddress(provider, Service.Api)}/v1/oauth2/end-session?post_logout_redirect_uri={Uri.EscapeDataString(redirectUrl.AbsoluteUri)}");
		}
	}
}
