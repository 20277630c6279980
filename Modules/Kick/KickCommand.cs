/*
 * Kicks a named user from the channel the message came from, but refuses the bot itself or level-3
 * users and posts the refusal to that channel.
 */
using lorvevia.ModuleAPI;
using lorvevia.Util;
using ChatSharp;
using System;

namespace lorvevia.Modules
{
    public class KickCommand : BaseChannelCommand
    {
        public KickCommand() { }
        public override bool Exe(PrivateMessage e, string cmdName, string[] args)
        {
            String channel = e.Source;
            // With no arguments the method returns false; every other path returns true, refusals
            // included.
            if (args.Length >= 1) {
                if (Utilities.EqualsIgnoreCase(args[0], Utilities.Name()))
                {
                    Utilities.SendMessage(channel, global::Kick.Resources.cannotKick);
                    return true;
                }
                else if (Utilities.IsLvl3User(args[0]))
                {
                    Utilities.SendMessage(channel, global::Kick.Resources.cannotKick);
                    return true;
                }
                // The reason text starts at args[1]; with a single argument it starts at args[0],
                // so the target's name is passed as the reason.
                Utilities.Client().Kick(args[0], channel, Utilities.ConcatAt(args, (args.Length == 1) ? 0 : 1));
                return true;
            }
            else
                return false;
        }
        public override String[] Aliases() { return new String[] { "kick" }; }
        public override String Syntax() { return global::Kick.Resources.syntax; }
    }
}
