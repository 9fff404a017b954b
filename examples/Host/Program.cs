// The host example: it plays the engine's part for one scene. It builds the scene in code, sets
// what the inspector and a save would hold, sends the engine's messages frame by frame through the
// stand-in's loop, and prints what the scripts produced.
//
//   dotnet run --project examples/Host -- <scene> [key=value ...]
using System;
using System.Collections.Generic;
using System.Linq;

static class Program
{
    static readonly Dictionary<string, Action<Inputs>> scenes = new Dictionary<string, Action<Inputs>>
    {
        ["texture"] = TextureScene.Run,
        ["cursor"] = CursorScene.Run,
        ["capsule"] = CapsuleScene.Run,
        ["vehicle"] = VehicleScene.Run,
        ["combat"] = CombatScene.Run,
        ["construct"] = ConstructScene.Run,
        ["composer"] = ComposerScene.Run,
        ["blackbox"] = BlackboxScene.Run,
    };

    static int Main(string[] args)
    {
        if (args.Length == 0 || !scenes.TryGetValue(args[0], out Action<Inputs> scene))
        {
            Console.Error.WriteLine("usage: Host <scene> [key=value ...]   scenes: " + string.Join(", ", scenes.Keys));
            return 2;
        }
        scene(new Inputs(args.Skip(1)));
        return 0;
    }
}

/// <summary>
/// The scene's inputs, given on the command line as key=value.
/// </summary>
class Inputs
{
    readonly Dictionary<string, string> values = new Dictionary<string, string>();

    public Inputs(IEnumerable<string> args)
    {
        foreach (string arg in args)
        {
            int eq = arg.IndexOf('=');
            if (eq <= 0)
            {
                throw new ArgumentException("expected key=value, got " + arg);
            }
            values[arg.Substring(0, eq)] = arg.Substring(eq + 1);
        }
    }

    public string Get(string key, string fallback) => values.TryGetValue(key, out string v) ? v : fallback;

    public int Get(string key, int fallback) => values.TryGetValue(key, out string v) ? int.Parse(v) : fallback;

    public float Get(string key, float fallback) => values.TryGetValue(key, out string v) ? float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : fallback;
}
