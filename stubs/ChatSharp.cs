// Stand-in for the ChatSharp IRC library: a TextWriter takes the lines sent, Receive the server's lines.
using System;
using System.Collections.Generic;
using System.IO;
using ChatSharp.Events;

namespace ChatSharp
{
    public class IrcUser
    {
        public string Nick { get; set; }
        public ChannelCollection Channels { get; } = new ChannelCollection();
    }

    public class IrcChannel
    {
        public string Name { get; set; }
        public string Mode { get; set; } = "";
    }

    public class ChannelCollection : List<IrcChannel> { }

    public class PrivateMessage
    {
        public IrcUser User { get; set; }
        public string Message { get; set; }
        public string Source { get; set; }
    }

    public class IrcClient
    {
        private readonly TextWriter output;

        /// <summary>
        /// Unlike ChatSharp's IrcClient, which is built from a server address and an IrcUser and
        /// talks over a network connection, this stub takes a nick and writes every outgoing
        /// command to the given TextWriter.
        /// </summary>
        public IrcClient(string nick, TextWriter output)
        {
            this.output = output;
            User = new IrcUser { Nick = nick };
        }

        public IrcUser User { get; }

        public event EventHandler<PrivateMessageEventArgs> ChannelMessageReceived;

        // Takes one raw line: ":nick!user@host PRIVMSG #channel :text"; other lines are ignored.
        public void Receive(string line)
        {
            string[] parts = line.Split(' ', 4);
            if (parts.Length == 4 && parts[1] == "PRIVMSG" && parts[2].StartsWith("#"))
            {
                var message = new PrivateMessage { User = new IrcUser { Nick = parts[0].Substring(1).Split('!')[0] }, Source = parts[2], Message = parts[3].Substring(1) };
                ChannelMessageReceived?.Invoke(this, new PrivateMessageEventArgs { PrivateMessage = message });
            }
        }

        public void SendMessage(string message, string target)
        {
            output.WriteLine("PRIVMSG {0} :{1}", target, message);
        }

        public void KickUser(string channel, string nick, string reason)
        {
            output.WriteLine("KICK {0} {1} :{2}", channel, nick, reason);
        }
    }
}

namespace ChatSharp.Events
{
    public class PrivateMessageEventArgs : EventArgs
    {
        public PrivateMessage PrivateMessage { get; set; }
    }
}
