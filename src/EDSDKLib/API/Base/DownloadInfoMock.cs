/*
 * Carries the file name a mock photo reports. The other properties stay at their defaults.
 */
using EOSDigital.API;
using System;

namespace EDSDKLib.API.Base;

public sealed class DownloadInfoMock : IDownloadInfo
{
  public nint Reference { get; }
  public string FileName { get; set; }
  public int Size { get; }
  public long Size64 { get; }
  public bool IsRAW { get; }
}
