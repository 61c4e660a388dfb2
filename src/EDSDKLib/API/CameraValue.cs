namespace EOSDigital.API;

/// <summary>
/// One selectable value of a camera setting.
/// </summary>
public class CameraValue
{
}
