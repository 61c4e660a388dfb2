using System;
using System.Collections.Generic;
using System.Drawing;

namespace EOSDigital.API;

public delegate void CameraAddedHandler(ICanonAPI sender);

/// <summary>
/// Entry point of the camera API: finds the connected cameras.
/// </summary>
public interface ICanonAPI : IDisposable
{
  event CameraAddedHandler CameraAdded;

  List<ICamera> GetCameraList();

  Bitmap GetFileThumb(string filepath);
}
