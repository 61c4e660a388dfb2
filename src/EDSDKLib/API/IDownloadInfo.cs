namespace EOSDigital.API;

/// <summary>
/// Describes a file that a camera has ready for download.
/// </summary>
public interface IDownloadInfo
{
  nint Reference { get; }
  string FileName { get; set; }
  int Size { get; }
  long Size64 { get; }
  bool IsRAW { get; }
}
