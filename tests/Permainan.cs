/*
 * Runs the game scripts against a GameServer in a throw-away folder. The constructor copies the
 * shipped data files, writes the deals if any are given, starts the server on a free loopback port
 * and puts its address in GAME_SERVER. Main then starts a Scene as a given user, and Do, Duduk and
 * the readers act on that scene. Server and folder last the whole test, so several Main calls
 * share the server's state; Dispose stops the server, deletes the folder and fails the test if the
 * loop recorded errors.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game against its own server stand-in, with the shipped data and the deals given.</summary>
public class Permainan : IDisposable
{
    public GameServer Server;
    public Scene Scene;
    public string Folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    public Permainan(params string[] deals)
    {
        Directory.CreateDirectory(Folder);
        foreach (var f in Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "data")))
            File.Copy(f, Path.Combine(Folder, Path.GetFileName(f)));
        // Given deals overwrite any deals.txt copied from the data folder; with none, the copied
        // files stand.
        if (deals.Length > 0) File.WriteAllLines(Path.Combine(Folder, "deals.txt"), deals);
        // Port 0 has the system pick a free port, which is read and then released for the server
        // to use.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        Server = new GameServer(port, Folder);
        Server.Start();
        Environment.SetEnvironmentVariable("GAME_SERVER", $"http://127.0.0.1:{port}/");
    }

    public Scene Main(string user = "budi", string deposit = "1000", string port = "7001")
    {
        // The previous Scene is replaced, while the server keeps its state.
        Scene = new Scene(user, deposit, port);
        Scene.Run(1);
        return Scene;
    }

    public string Do(params string[] commands)
    {
        string s = "";
        foreach (var c in commands)
        {
            // Every command gets one second of running after it, and the returned string joins the
            // commands' own results.
            s += Scene.Command(c);
            Scene.Run(1);
        }
        return s;
    }

    /// <summary>Sits at a table of the room, by its row in the list, and coins in for a while.</summary>
    public void Duduk(string room = "10c", int row = 1, float coin = 0)
    {
        // row counts from 1 in the TableDetail#row command; coin is how many seconds coin-in is
        // held, with 0 for none.
        Do("open AllTable", "AllTable.ActivateWindowRoom" + room, $"TableDetail#{row}.SelectMeja");
        if (coin > 0)
        {
            Scene.Command("MenuPanel.CoinInPressed");
            Scene.Run(coin);
            Scene.Command("MenuPanel.CoinInUnPressed");
            Scene.Run(1);
        }
    }

    public MenuPanel Menu => Scene.Menu;

    public static T Field<T>(object o, string name)
    {
        // GetField does not return private fields declared in base types, so each type up the
        // chain is searched in turn.
        for (var t = o.GetType(); t != null; t = t.BaseType)
            if (t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) is FieldInfo f) return (T)f.GetValue(o);
        throw new ArgumentException(name);
    }

    public string Teks(string name) => Field<TMPro.TextMeshProUGUI>(Menu, name).text;

    /// <summary>The text of that popup, PeringatanPlay's when none is named.</summary>
    public static string Popup(Peringatan popup = null) => Field<TMPro.TextMeshProUGUI>(popup ?? PeringatanPlay.instance, "Pesan").text;

    public void Dispose()
    {
        Server.Stop();
        Directory.Delete(Folder, true);
        // Any error the game logged fails the test here, after the cleanup.
        Assert.Empty(PlayerLoop.errors);
    }
}
