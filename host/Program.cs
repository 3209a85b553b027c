using System;

// dotnet run --project host -- USER DEPOSIT PORT: the machine screen for that user, against the
// server that the setting GAME_SERVER names. One command a line; one second of game time after each.
public static class Program
{
    public static void Main(string[] args)
    {
        var scene = new Scene(args[0], args[1], args[2]);
        scene.Run(1);
        string line;
        while (!scene.Selesai && (line = Console.ReadLine()) != null)
        {
            Console.Write(scene.Command(line));
            if (!scene.Selesai) scene.Run(1);
        }
        Console.WriteLine("game ended");
    }
}
