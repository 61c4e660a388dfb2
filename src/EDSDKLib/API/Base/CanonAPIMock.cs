/*
 * Stands in for the Canon API. Each GetCameraList call builds a new CameraMock, which reads its
 * frame files from disk again.
 */
using EOSDigital.API;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EDSDKLib.API.Base;

public class CanonAPIMock : ICanonAPI
{
  public event CameraAddedHandler CameraAdded;

  public CanonAPIMock()
  {
  }

  public void Dispose()
  {
    throw new NotImplementedException();
  }

  public List<ICamera> GetCameraList()
  {
    return new List<ICamera> { new CameraMock() };
  }

  public Bitmap GetFileThumb(string filepath)
  {
    throw new NotImplementedException();
  }
}
