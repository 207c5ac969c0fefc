/*
 * Describes a web-application plugin entry that carries its login page and home workspace types,
 * and hands login attempts to whatever handler is subscribed to OnLogin.
 */
using System;
using JaldaNex;
using TemplateObjet;

namespace PlugIns.Addons
{
    public class PluginWebApp : PluginEntry
    {
        public System.Type LoginPageType;
        public System.Type HomeWorkspaceType;

        public delegate string OnLoginHandler(string userName, string Password, string RemoteAddr);

        public event OnLoginHandler OnLogin;

        public PluginWebApp(string EntryName, System.Type TypePlugin, params CSTRights[] NeededRights)
            : base(EntryName, TypePlugin, NeededRights) { }

        public PluginWebApp(string Icon, string EntryName, System.Type TypePlugin, params CSTRights[] NeededRights)
            : this(EntryName, TypePlugin, NeededRights) { }

        public string LoginTry(string UserName, string Password, string RemoteAddr)
        {
            // With no subscriber the result is an empty string. With several subscribers, only the
            // last handler's return value is kept.
            if (OnLogin != null)
                return OnLogin(UserName, Password, RemoteAddr);
            else
                return "";
        }
    }
}
