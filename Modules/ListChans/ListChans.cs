/*
 * Lists the channels the bot is in when a channel command or its alias fires, replying in the
 * source of the message. Channels whose mode contains "s" are counted rather than named in that
 * reply. Their names go to the caller by private message only if the caller passes the level-3
 * check.
 */
using ChatSharp.Events;
using lorvevia.ModuleAPI;
using lorvevia.Util;
using ChatSharp;
using System.Collections.Generic;

namespace lorvevia.Modules
{
    public class ListChans : BaseModule
    {
        public ListChans(string _name) : base(_name)
        {
        }

        public override void OnEnable(Bot client)
        {
            base.RegisterChannelCommand(new ListChansCommand());
        }

        public override string[] Usage()
        {
            return new string[]{ global::ListChans.Resources.usage1 };
        }
    }
    public class ListChansCommand : BaseChannelCommand
    {
        public ListChansCommand() : base(){ }

        public override bool Exe(PrivateMessage e, string cmdName, string[] args)
        {
            ChannelCollection chans = Utilities.Client().User.Channels;
            List<string> secrets = new List<string>();
            string list = "";
            string user = e.User.Nick;

            foreach (IrcChannel c in chans)
            {
                // Any mode string containing "s" counts, so the test depends on ChatSharp's mode
                // text for the channel.
                if(c.Mode.Contains("s")){ secrets.Add(c.Name); }
                else{ list = list + c.Name + " | "; }
            }
            // Drops the trailing separator, so "#a | #b | " becomes "#a | #b"; with no public
            // channels the list stays empty.
            if (list.Contains(" | ")) list = list.Substring(0, list.LastIndexOf(" | "));
            if (secrets.Count > 0) list += string.Format(global::ListChans.Resources.secret, secrets.Count);
            Utilities.SendMessage(e.Source, global::ListChans.Resources.list, list);
            // Each secret name is sent as its own message to the caller's nick, never to the
            // channel.
            if(Utilities.IsLvl3User(user))
            {
                Utilities.SendMessage(user, global::ListChans.Resources.showSecret);
                foreach (string sc in secrets)
                {
                    Utilities.SendMessage(user, sc);
                }
            }
            // Returns true on every path.
            return true;
        }
        public override string[] Aliases()
        {
            return new[] { "listchans", "lc" };
        }
        public override string Syntax()
        {
            return global::ListChans.Resources.syntax;
        }
    }
}
