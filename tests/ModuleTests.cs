/*
 * Drives one Bot through IrcClient.Receive with made-up channel lines and checks the IRC commands
 * it writes to a StringWriter. The constructor gives op level 2 and boss level 3, leaves alice at
 * level 0, and enables the three modules. Each test calls Say, which clears the writer before
 * feeding a line, so a result holds only that line's output. Expected texts come from each
 * module's Resources class, so the tests don't depend on the wording.
 */
using System;
using System.IO;
using ChatSharp;
using lorvevia.ModuleAPI;
using Xunit;

namespace lorvevia.Modules
{
    // Utilities.Client() is the last Bot made: keep the tests in one class.
    public class ModuleTests
    {
        private readonly StringWriter output = new StringWriter();
        private readonly Bot bot;

        public ModuleTests()
        {
            bot = new Bot("modbot", output);
            bot.Levels["op"] = 2;
            bot.Levels["boss"] = 3;
            bot.Enable(new Decide("Decide"));
            bot.Enable(new Kick("Kick"));
            bot.Enable(new ListChans("ListChans"));
        }

        // The lines the bot writes when nick says text in #chan.
        private string[] Say(string nick, string text)
        {
            output.GetStringBuilder().Clear();
            bot.Receive($":{nick}!u@h PRIVMSG #chan :{text}");
            // Splitting on Environment.NewLine matches the ending that StringWriter.WriteLine
            // adds, and RemoveEmptyEntries drops the empty trailing piece, so a line that makes no
            // output gives an empty array.
            return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void DecideAnswersAQuestionElseGivesSyntax()
        {
            // Assert.Single fails unless exactly one line came out, and either reply is
            // acceptable, so the test only checks that the line is one of the two.
            Assert.Contains(Assert.Single(Say("alice", "!decide will it rain?")),
                new[] { "PRIVMSG #chan :" + global::Decide.Resources.replyYes, "PRIVMSG #chan :" + global::Decide.Resources.replyNo });
            // Without the trailing question mark, Exe returns false, and the bot posts the
            // command's Syntax to the channel instead.
            Assert.Equal(new[] { "PRIVMSG #chan :" + global::Decide.Resources.syntax }, Say("alice", "!decide will it rain"));
        }

        [Fact]
        public void KickKicksWithReasonUnlessRefusedOrTooLowALevel()
        {
            Assert.Equal(new[] { "KICK #chan bob :being rude" }, Say("op", "!kick bob being rude"));
            // The alias matches regardless of case, and when no reason is given the expected
            // reason is the target's nick.
            Assert.Equal(new[] { "KICK #chan bob :bob" }, Say("op", "!KICK bob"));
            string cannotKick = "PRIVMSG #chan :" + global::Kick.Resources.cannotKick;
            // ModBot and Boss differ only in case from the bot's nick and from the level-3 nick
            // boss, and both get the same refusal.
            Assert.Equal(new[] { cannotKick }, Say("op", "!kick ModBot"));
            Assert.Equal(new[] { cannotKick }, Say("op", "!kick Boss"));
            Assert.Equal(new[] { "PRIVMSG #chan :" + global::Kick.Resources.syntax }, Say("op", "!kick"));
            // alice is not in Levels, so her level is 0, and the empty output shows the command is
            // skipped without even a syntax reply.
            Assert.Empty(Say("alice", "!kick bob"));
        }

        [Fact]
        public void ListChansCountsSecretChannelsAndNamesThemToLevel3Only()
        {
            bot.User.Channels.Add(new IrcChannel { Name = "#a" });
            bot.User.Channels.Add(new IrcChannel { Name = "#b" });
            bot.User.Channels.Add(new IrcChannel { Name = "#s", Mode = "s" });
            // The public names #a and #b are joined with " | ", the secret text formatted with a
            // count of 1 (for the mode-s channel) is appended, and the whole is formatted into the
            // list message.
            string list = "PRIVMSG #chan :" + string.Format(global::ListChans.Resources.list, "#a | #b" + string.Format(global::ListChans.Resources.secret, 1));
            Assert.Equal(new[] { list }, Say("alice", "!listchans"));
            // For boss at level 3, the same public reply is followed by private messages to the
            // nick rather than #chan: a heading, then #s. This also shows lc works as an alias.
            Assert.Equal(new[] { list, "PRIVMSG boss :" + global::ListChans.Resources.showSecret, "PRIVMSG boss :#s" }, Say("boss", "!lc"));
        }
    }
}
