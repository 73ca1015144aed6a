// The host's part: a level's pause button and panel (back, restart, menu, shop, sound, volume, share) and the shop
// prefab that the panel's Shop button loads from Resources "Prefabs/ShopPannel".
using Stubs;
using UnityEngine;
using UnityEngine.UI;
using static LevelScene;

public static class LevelPause
{
    public static void Build(GameObject canvas)
    {
        GameObject shop = Engine.Prefab("ShopPannel");
        MenuScene.Shop(shop);
        Engine.RegisterResource("Prefabs/ShopPannel", shop);

        GameObject panel = Obj("Pause", canvas.transform);
        panel.SetActive(false);
        pause p = panel.AddComponent<pause>();
        // The pause button shows the panel, which stops game time; the panel's buttons set it going again.
        Btn("PauseButton", canvas.transform, () => panel.SetActive(true));
        Btn("Back", panel.transform, p.Back);
        Btn("Restart", panel.transform, p.Restart);
        Btn("Menu", panel.transform, p.ReturnMenu);
        Btn("Shop", panel.transform, p.ShopButton);
        Btn("SoundButton", panel.transform, p.SoundButton);
        p.SoundSlider = Obj("Volume", panel.transform).AddComponent<Slider>();
        p.SoundSlider.value = 1;
        p.SoundSlider.onValueChanged.AddListener(v => p.Slider());
        MenuScene.ShareButton(panel.transform);
    }
}
