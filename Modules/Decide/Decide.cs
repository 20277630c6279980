/*
 * Once the module is enabled, a channel command answers any message ending in "?" with a random
 * yes or no reply sent back to the message's source. Usage, notes and syntax text come from the
 * module's resources.
 */
using lorvevia.ModuleAPI;
using lorvevia.Util;
using ChatSharp;
using System.Diagnostics.CodeAnalysis;

namespace lorvevia.Modules
{
    public class Decide : BaseModule
    {   
        public Decide( string _name ) : base( _name )
        {
            
        }

        public override void OnEnable(Bot client)
        {
            // The command is registered here rather than in the constructor, so it only exists
            // after the module is enabled.
            RegisterChannelCommand(new DecideCommand());
        }

        public override string[] Usage()
        {
            return new string[] { global::Decide.Resources.usage };
        }

        public override string Notes()
        {
            return global::Decide.Resources.notes;
        }
    }

    public class DecideCommand : BaseChannelCommand
    {

        public DecideCommand() { }

        public override bool Exe( PrivateMessage e, string cmdName, string[] args )
        {
            string channel = e.Source;
            // The command needs at least one argument, and the whole trimmed message must end with
            // "?"; otherwise nothing is sent and false is returned.
            if (args.Length >= 1 && e.Message.Trim().EndsWith("?"))
            {
                // NextDouble yields a value in [0, 1), split evenly at 0.5: a roll of 0.3 replies
                // no, while 0.5 or 0.9 replies yes.
                double roll = new System.Random().NextDouble();

                if (roll < .5)
                    Utilities.SendMessage(channel, global::Decide.Resources.replyNo);
                else if (roll <= 1)
                    Utilities.SendMessage(channel, global::Decide.Resources.replyYes);
                else
                    Utilities.SendMessage(channel, "Something went wrong that shouldn't: {0}", roll);

                return true;
            }

            return false;
        }

        public override string[] Aliases()
        {
            return new string[] { "decide" };
        }

        public override string Syntax()
        {
            return global::Decide.Resources.syntax;
        }
    };
}
