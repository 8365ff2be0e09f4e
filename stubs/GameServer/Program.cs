// Stand-in for the card games' server (not the real one): runs it on the real clock until standard input closes or "quit" is read.
using GameServer;

var port = args.Length > 0 ? int.Parse(args[0]) : 0;
using var server = new Server(new ServerSettings(), () => DateTimeOffset.Now, port);
server.Start();
Console.WriteLine(server.BaseUrl);

string? line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
}
