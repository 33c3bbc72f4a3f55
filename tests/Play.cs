using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host does, in a fresh player: no objects, the game's statics as at
/// process start, and PlayerPrefs in a file of the test's own.
/// </summary>
public static class Play
{
    public static string PrefsFile { get; private set; }

    public static void Start(bool keepPrefs = false)
    {
        Engine.Reset();
        foreach (Type t in typeof(Menus).Assembly.GetTypes().Append(typeof(UIPanelManager)))
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
            if (t.TypeInitializer != null)
            {
                // A static constructor runs once per process; calling it from a dynamic method runs it again.
                var rerun = new System.Reflection.Emit.DynamicMethod("rerun", null, Type.EmptyTypes, t.Module, true);
                var il = rerun.GetILGenerator();
                il.Emit(System.Reflection.Emit.OpCodes.Call, t.TypeInitializer);
                il.Emit(System.Reflection.Emit.OpCodes.Ret);
                rerun.CreateDelegate<Action>()();
            }
        }
        if (!keepPrefs || PrefsFile == null) PrefsFile = Path.Combine(Path.GetTempPath(), "domino-test-" + Guid.NewGuid() + ".json");
        PlayerPrefs.FilePath = PrefsFile;
        GameScene.Register();
        Engine.LoadScene(Globals.MAIN_MENU);
        Engine.Frame();
    }

    /// <summary>Runs a host command, as typed on the host's standard input.</summary>
    public static string Do(string command) => Program.Execute(command);

    public static T Find<T>() where T : Component => Engine.Find<T>().FirstOrDefault();

    public static bool Shows(string text) => GUI.LastFrame.Any(r => r.Text == text);
}
