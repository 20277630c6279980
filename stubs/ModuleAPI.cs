// Stand-in for the bot program's module API: the bot enables modules and runs their commands.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ChatSharp;
using ChatSharp.Events;
using lorvevia.ModuleAPI;
using lorvevia.Util;

namespace lorvevia.ModuleAPI
{
    public abstract class BaseModule
    {
        public BaseModule(string _name)
        {
            Name = _name;
        }

        public string Name { get; }
        internal readonly List<BaseChannelCommand> commands = new();

        public abstract void OnEnable(Bot client);
        public abstract string[] Usage();
        public virtual string Notes() { return ""; }
        public virtual int RequiredPermissionLevel() { return 0; }

        public void RegisterChannelCommand(BaseChannelCommand command)
        {
            commands.Add(command);
        }
    }

    public abstract class BaseChannelCommand
    {
        public abstract bool Exe(PrivateMessage e, string cmdName, string[] args);
        public abstract string[] Aliases();
        public abstract string Syntax();
    }

    public class Bot : IrcClient
    {
        private readonly List<BaseModule> modules = new();

        public Bot(string nick, TextWriter output) : base(nick, output)
        {
            Utilities.client = this;
            ChannelMessageReceived += OnChannelMessage;
        }

        // User levels by nick; a nick not in it is level 0.
        public Dictionary<string, int> Levels { get; } = new(StringComparer.OrdinalIgnoreCase);

        public void Enable(BaseModule module)
        {
            module.OnEnable(this);
            modules.Add(module);
        }

        public void Kick(string nick, string channel, string reason)
        {
            KickUser(channel, nick, reason);
        }

        private void OnChannelMessage(object sender, PrivateMessageEventArgs e)
        {
            PrivateMessage message = e.PrivateMessage;
            if (!message.Message.StartsWith("!"))
                return;
            string[] words = message.Message.Substring(1).Split(' ');
            foreach (BaseModule module in modules)
            {
                foreach (BaseChannelCommand command in module.commands)
                {
                    if (command.Aliases().Any(alias => Utilities.EqualsIgnoreCase(alias, words[0]))
                        && Levels.GetValueOrDefault(message.User.Nick) >= module.RequiredPermissionLevel()
                        && !command.Exe(message, words[0], words.Skip(1).ToArray()))
                        SendMessage(command.Syntax(), message.Source);
                }
            }
        }
    }
}

namespace lorvevia.Util
{
    public static class Utilities
    {
        // The running bot: the last one made.
        internal static Bot client;

        public static Bot Client() { return client; }
        public static string Name() { return client.User.Nick; }
        public static bool EqualsIgnoreCase(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }
        public static bool IsLvl3User(string nick) { return client.Levels.GetValueOrDefault(nick) == 3; }
        public static string ConcatAt(string[] args, int index) { return string.Join(" ", args.Skip(index)); }

        public static void SendMessage(string target, string format, params object[] args)
        {
            client.SendMessage(string.Format(format, args), target);
        }
    }
}
