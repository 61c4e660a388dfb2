using EDSDKLib.API.Base;
using EOSDigital.API;
using System;
using System.IO;
using System.Threading;

// Finds the mock camera, runs live view for a second, then takes a photo into the folder given
// as the first argument.
string directory = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
Directory.CreateDirectory(directory);

ICanonAPI api = new CanonAPIMock();
ICamera camera = api.GetCameraList()[0];
Console.WriteLine($"Camera: {camera.DeviceName}");
camera.OpenSession();

int frames = 0;
camera.LiveViewUpdated += (sender, img) => Interlocked.Increment(ref frames);
camera.StartLiveView();
Thread.Sleep(1000);
camera.StopLiveView();
Console.WriteLine($"Live view frames in one second: {frames}");

camera.DownloadReady += (sender, info) =>
{
  sender.DownloadFile(info, directory);
  Console.WriteLine($"Photo written: {Path.Combine(directory, info.FileName)}");
};
camera.TakePhoto();
camera.CloseSession();
