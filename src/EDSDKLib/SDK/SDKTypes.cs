namespace EOSDigital.SDK;

/// <summary>
/// Camera property identifiers.
/// </summary>
public enum PropertyID
{
}

/// <summary>
/// Commands sent to the camera.
/// </summary>
public enum CameraCommand
{
}

/// <summary>
/// Status commands sent to the camera.
/// </summary>
public enum CameraStatusCommand
{
}

/// <summary>
/// Where the live view image is shown.
/// </summary>
public enum EvfOutputDevice
{
}

/// <summary>
/// A fraction as the camera reports it.
/// </summary>
public struct Rational
{
}
