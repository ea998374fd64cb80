// Starts the real game as Program does and drives it frame by frame: real key presses go
// through MonoGame's own keyboard state, time is game time of the frames run.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;

namespace DungeonDeeper.Tests
{
    public sealed class GameRun : IDisposable
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        static readonly TimeSpan FrameTime = TimeSpan.FromSeconds(1.0 / 60.0);
        /// <summary>MonoGame's list of the keys held down, which Keyboard.GetState reads.</summary>
        static List<Keys> keys { get { return (List<Keys>)typeof(Keyboard).GetField("_keys", All).GetValue(null); } }

        public readonly Deeper Game;
        public readonly string Storage;
        TimeSpan total;

        /// <summary>A new game with a fresh storage folder, or the given one (a restart).</summary>
        public GameRun(string storage = null)
        {
            // Set before the game is built. A restart passes the old folder so earlier saved files
            // are read again.
            Storage = storage ?? Directory.CreateTempSubdirectory("deeper").FullName;
            Environment.SetEnvironmentVariable("DUNGEON_DEEPER_STORAGE", Storage);
            Directory.SetCurrentDirectory(AppContext.BaseDirectory);
            // Puts every settable static of Deeper back to its first value before the game is
            // built. Only references are restored, so a collection the game changed in place stays
            // changed.
            ResetStatics();
            // Empties MonoGame's signed-in gamers so none carries over from an earlier run.
            Array.Clear((Array)typeof(SignedInGamerCollection).GetField("gamers", All).GetValue(Gamer.SignedInGamers));
            Guide.IsTrialMode = true;
            Game = new Deeper();
            // The key list is static in MonoGame; keys left from an earlier run would count as
            // held.
            keys.Clear();
            Game.RunOneFrame();
        }

        /// <summary>Deeper keeps its state in statics: back to their first values, as in a new process.</summary>
        static readonly Dictionary<FieldInfo, object> firstValues = FirstValues(typeof(Deeper));

        /// <summary>
        /// Captured once, when GameRun is first used and before any game it builds. Constants and
        /// readonly fields are skipped and keep their values across games.
        /// </summary>
        static Dictionary<FieldInfo, object> FirstValues(Type type)
        {
            Dictionary<FieldInfo, object> values = new Dictionary<FieldInfo, object>();
            foreach (FieldInfo f in type.GetFields(All & ~BindingFlags.Instance))
                if (!f.IsLiteral && !f.IsInitOnly)
                    values[f] = f.GetValue(null);
            return values;
        }

        static void ResetStatics()
        {
            foreach (KeyValuePair<FieldInfo, object> f in firstValues)
                f.Key.SetValue(null, f.Value);
        }

        public T Get<T>(string name)
        {
            FieldInfo f = typeof(Deeper).GetField(name, All);
            return (T)f.GetValue(f.IsStatic ? null : Game);
        }

        public void Set(string name, object value)
        {
            FieldInfo f = typeof(Deeper).GetField(name, All);
            f.SetValue(f.IsStatic ? null : Game, value);
        }

        public object Call(string name, params object[] args)
        {
            // The name must match a single method, since overloads make GetMethod ambiguous.
            return typeof(Deeper).GetMethod(name, All).Invoke(Game, args);
        }

        public static int GameState { get { return Deeper.gameState; } }

        /// <summary>Runs frames of the given length of game time each (Update, then Draw).</summary>
        public void Frames(int count, double seconds = 1.0 / 60.0)
        {
            TimeSpan elapsed = TimeSpan.FromSeconds(seconds);
            for (int i = 0; i < count; i++)
            {
                total += elapsed;
                GameTime time = new GameTime(total, elapsed);
                // Calls the update and draw steps directly, so the game clock is only the summed
                // frame time. For example, 60 frames at the default length advance exactly one
                // second.
                typeof(Game).GetMethod("DoUpdate", All).Invoke(Game, new object[] { time });
                typeof(Game).GetMethod("DoDraw", All).Invoke(Game, new object[] { time });
            }
        }

        /// <summary>Runs frames until the condition holds; false if it never does.</summary>
        public bool Until(Func<bool> condition, int maxFrames = 3000)
        {
            for (int i = 0; i < maxFrames && !condition(); i++)
                Frames(1);
            // Checked once more, so a condition that becomes true on the last frame still returns
            // true.
            return condition();
        }

        /// <summary>Presses a key for one frame and lets it go the next.</summary>
        public void Press(Keys key, int framesAfter = 1)
        {
            // The key is down for exactly one update, so the game sees one press. With framesAfter
            // 0 the release shows only on the next frame run.
            keys.Add(key);
            Frames(1);
            keys.Remove(key);
            Frames(framesAfter);
        }

        /// <summary>From the intro through the splash to the main menu, with the keyboard.</summary>
        public void ToMainMenu()
        {
            Frames(2);
            while (GameState == 0)
                Press(Keys.Space);
            while (GameState == 25)
                Press(Keys.Space, 20);
            Frames(30);
        }

        /// <summary>Writes the player's options file into a storage folder (a new one if none is given).</summary>
        public static string StoreOptions(string storage, params string[] lines)
        {
            storage = storage ?? Directory.CreateTempSubdirectory("deeper").FullName;
            Directory.CreateDirectory(Path.Combine(storage, "Denizen Player"));
            File.WriteAllLines(Path.Combine(storage, "Denizen Player", "Options.DAT"), lines);
            return storage;
        }

        public string ContainerFile(string container, string file)
        {
            return Path.Combine(Storage, container, file);
        }

        public void Dispose()
        {
            keys.Clear();
            Game.Dispose();
        }
    }
}
