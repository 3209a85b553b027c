using System;
using System.Threading;

// dotnet run --project stubs/GameServer -- PORT DATAFOLDER: serves the game on 127.0.0.1:PORT and
// reads the operator's lines (see GameServer.Operator) from standard input.
public static class Program
{
    public static void Main(string[] args)
    {
        var server = new GameServer(int.Parse(args[0]), args[1]);
        server.Start();
        Console.WriteLine("GameServer on http://127.0.0.1:" + args[0] + "/");
        string line;
        while ((line = Console.ReadLine()) != null)
            server.Operator(line);
        Thread.Sleep(Timeout.Infinite);
    }
}
