namespace EOSDigital.API;

/// <summary>
/// A volume, folder or file on the camera.
/// </summary>
public class CameraFileEntry
{
}
