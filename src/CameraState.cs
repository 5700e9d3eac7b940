/// <summary>
/// States of the scene's camera as Lua sees them; only none is known.
/// </summary>
public enum CameraState
{
    none,
}
