/// <summary>
/// Play mode of a scene, the type of number.mode; no mode is read anywhere yet.
/// </summary>
public enum Mode
{
}
