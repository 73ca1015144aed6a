// The host's part: the survival scene ("Survival", the endless round) as the scene file would hold it: a level's
// board without targets or results, the survival pieces, and the death screen on Canvas/GameOver.
using Stubs;
using UnityEngine;
using UnityEngine.UI;

public static class SurvivalScene
{
    public static void Build()
    {
        GameObject canvas = LevelScene.Board();
        // Built bubbles carry a colour; every bullet collects the colours it hits.
        GameObject.Find("BubblesList").GetComponent<BubblesList>().bubble.AddComponent<Survival.SurvivalBubbleAttribute>();
        foreach (GameObject shot in GameObject.Find("Gun").GetComponent<GunController>().bulletType)
            shot.AddComponent<Survival.SurvivalBulletAttribute>();
        LevelScene.Obj("SurvivalModeManager").AddComponent<SurvivalModeManager>();

        // The death screen: the score counting up, a new-best board, restart and menu buttons, the daily reward bar.
        GameObject over = canvas.transform.Find("GameOver").gameObject;
        death d = over.AddComponent<death>();
        d.Scoretext = LevelScene.Label("Score", over.transform, "0");
        d.board = LevelScene.Obj("NewBest", over.transform);
        d.board.SetActive(false);
        d.button = new[] { LevelScene.Btn("Restart", over.transform, d.Restart), LevelScene.Btn("Home", over.transform, d.ReturnMenu) };
        foreach (GameObject b in d.button) LevelScene.Obj("Image", b.transform).AddComponent<Image>();
        LevelScene.Btn("Reward", over.transform, d.PriceEveryDay);
        d.priceEveryDay = Engine.Prefab("PriceEveryDay");
        d.priceEveryDay.AddComponent<RectTransform>();
        d.priceEveryDay.AddComponent<Slider>();
        over.AddComponent<Bubbbbles.Net.UpdateMyRank>();

        LevelTools.Build(canvas);
        LevelPause.Build(canvas);
    }
}
