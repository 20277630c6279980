/*
 * Module that, when enabled, registers the channel kick command, supplies two usage lines from
 * resources and reports permission level 2.
 */
using lorvevia.ModuleAPI;
using lorvevia.Util;
using System;

namespace lorvevia.Modules
{
    public class Kick : BaseModule
    {
        public Kick(String _name) : base(_name)
        {
        }

        public override void OnEnable(Bot client)
        {
            this.RegisterChannelCommand(new KickCommand());
        }

        public override string[] Usage()
        {
            return new string[] { global::Kick.Resources.usage1, global::Kick.Resources.usage2 };
        }

        public override int RequiredPermissionLevel()
        {
            return 2;
        }
    }
}
