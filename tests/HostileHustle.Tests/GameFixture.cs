using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BelvoMex;
using HostileHustle;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HostileHustle.Tests
{
    // A real game per test class (IClassFixture<GameFixture>), started as Program.Main does,
    // with storage pointed at a temp folder.
    public class GameFixture : IDisposable
    {
        public static readonly string SaveDir = Path.Combine(Path.GetTempPath(), "hh-tests-" + Environment.ProcessId);
        public VELLARIXGame Game;

        public GameFixture()
        {
            Environment.SetEnvironmentVariable("HOSTILEHUSTLE_SAVE_DIR", SaveDir);
            Environment.SetEnvironmentVariable("HOSTILEHUSTLE_GAMERTAG", "Tester");
            CalnoNorGame.windowsGameSettings = new WindowsGameSettings();
            CalnoNorGame.gameFonts = 0; // static: a second game in the process loads its font afresh
            Game = new VELLARIXGame(false, new Vector2(1280, 1280 * 0.6666666f), new Vector2(1280, 1280 * 0.6666666f), new Vector2(1280, 720), false);
            Game.IsFixedTimeStep = false;
            Game.RunOneFrame();
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++) Game.Tick();
        }

        // Starts a level as VELLARIXGame does when a level door is taken in the level select.
        public PlayGame StartLevel(int levelNum)
        {
            foreach (var scene in Game.Components.OfType<Scene2D>().ToList()) Game.Components.Remove(scene);
            var playGame = new PlayGame(Game, false, -1, levelNum);
            foreach (var name in new[] { "playGame", "activeScene" })
                typeof(VELLARIXGame).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Game, playGame);
            playGame.Show();
            Game.Components.Add(playGame);
            return playGame;
        }

        // Sets the keys held down, as SDL's key events would (the keyboard pad reads them).
        public static void Keys(params Keys[] keys)
        {
            var held = (System.Collections.Generic.List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            held.Clear();
            held.AddRange(keys);
        }

        // Holds a key for some frames, then releases it for some frames.
        public void Tap(Keys key, int held = 3, int after = 3)
        {
            Keys(key); Frames(held); Keys(); Frames(after);
        }

        public void Dispose()
        {
            Game.Dispose();
            if (Directory.Exists(SaveDir)) Directory.Delete(SaveDir, true);
        }
    }


    // Scripted input for player 1: a Gpad whose state a test sets.
    public class ScriptedGpad : Gpad
    {
        public GpadState State = new GpadState();
        public ScriptedGpad(CalnoNorGame game) : base(game, PlayerIndex.One, true) { }
        public override GpadState GetState() { return State; }
    }
}
