// Does the part of the bot program: enables the modules and hands them standard input's lines.
// Arguments: "#name" or "#name:modes" for a channel, "nick:level" for a user's level.
using System;
using ChatSharp;
using lorvevia.ModuleAPI;

var bot = new Bot("modbot", Console.Out);
foreach (string arg in args)
{
    string[] parts = arg.Split(':');
    if (arg.StartsWith("#"))
        bot.User.Channels.Add(new IrcChannel { Name = parts[0], Mode = parts.Length > 1 ? parts[1] : "" });
    else
        bot.Levels[parts[0]] = int.Parse(parts[1]);
}
foreach (BaseModule module in new BaseModule[] { new lorvevia.Modules.Decide("Decide"), new lorvevia.Modules.Kick("Kick"), new lorvevia.Modules.ListChans("ListChans") })
{
    bot.Enable(module);
    Console.WriteLine(module.Name);
    foreach (string usage in module.Usage())
        Console.WriteLine("  " + usage);
    if (module.Notes() != "")
        Console.WriteLine("  " + module.Notes());
}
string line;
while ((line = Console.ReadLine()) != null)
    bot.Receive(line);
