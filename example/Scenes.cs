// The scenes of the build, made in code: the host's part that a scene file would hold in Unity.
using Stubs;

public static class Scenes
{
    public static void Install()
    {
        Engine.BuildScenes.Clear();
        Engine.BuildScenes.AddRange(new[] { "Splash", "Menu" });
        // The levels are the scenes "1" to "42".
        for (int i = 1; i <= 42; i++) Engine.BuildScenes.Add(i.ToString());
        Engine.BuildScenes.Add("Survival");
        Engine.SceneBuilder = Build;
    }

    static void Build(string name)
    {
        switch (name)
        {
            case "Splash": MenuScene.Splash(); break;
            case "Menu": MenuScene.Build(); break;
            case "Survival": SurvivalScene.Build(); break;
            default: LevelScene.Build(int.Parse(name)); break;
        }
    }
}
