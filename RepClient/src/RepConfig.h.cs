/*
 * Declares the callback for remote configuration changes, which receives the previous
 * configuration and a database connection.
 */
using System.Xml.Serialization;
using RepClient.RepMessaging;

namespace RepClient
{
	public delegate void RepRemoteConfigChangeEventHandler(RepConfig Source, RepClient.Utilitaires.RepRemoteConfig OldConfiguration, System.Data.IDbConnection SqlConnection);
}
