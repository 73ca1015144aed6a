/// <summary>
/// Play mode of a scene: one player, or two in the "Double" scene.
/// </summary>
public enum Mode
{
    Single, Double
}
