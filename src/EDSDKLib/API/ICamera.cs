/*
 * Defines what a connected camera offers its callers: a session, live view, shooting, file and
 * volume handling, and reads and writes of settings keyed by PropertyID. Results that arrive later
 * are reported through the events instead of being returned. Every delegate passes the camera as
 * sender, so one handler can serve several cameras. In the tests, a DownloadReady handler calls
 * DownloadFile on that sender, and live view frames arrive only after OpenSession and
 * StartLiveView.
 */
using EOSDigital.SDK;
using System;
using System.IO;

namespace EOSDigital.API;

public delegate void ProgressHandler(ICamera sender);
/// <summary>
/// The tests copy img into their own buffer inside the handler instead of keeping the stream.
/// </summary>
public delegate void LiveViewUpdate(ICamera sender, Stream img);
public delegate void DownloadHandler(ICamera sender, IDownloadInfo Info);
public delegate void PropertyChangeHandler(ICamera sender);
public delegate void StateChangeHandler(ICamera sender);
public delegate void ObjectChangeHandler(ICamera sender);
public delegate void CameraUpdateHandler(ICamera sender);

/// <summary>
/// A connected camera: its session, live view, shooting, downloads and settings.
/// </summary>
public interface ICamera : IDisposable
{
  string DeviceName { get; }

  event ProgressHandler ProgressChanged;
  event LiveViewUpdate LiveViewUpdated;
  event DownloadHandler DownloadReady;
  event PropertyChangeHandler PropertyChanged;
  event StateChangeHandler StateChanged;
  event ObjectChangeHandler ObjectChanged;
  event CameraUpdateHandler CameraHasShutdown;
  event CameraUpdateHandler LiveViewStopped;

  nint Reference { get; }
  long ID { get; }
  bool SessionOpen { get; }
  bool IsDisposed { get; }
  string PortName { get; }
  bool IsLiveViewOn { get; }
  bool IsRecordAvailable { get; }

  /// <summary>
  /// The tests call this twice in a row and expect SessionOpen to stay true.
  /// </summary>
  void OpenSession();
  /// <summary>
  /// In the tests, closing the session also ends the flow of live view frames, even before
  /// StopLiveView is called.
  /// </summary>
  void CloseSession();
  /// <summary>
  /// Writes the file into directory under Info.FileName, where the tests read it back; the overload
  /// below hands back the data as a Stream instead.
  /// </summary>
  void DownloadFile(IDownloadInfo Info, string directory);
  Stream DownloadFile(IDownloadInfo Info);
  void CancelDownload(IDownloadInfo Info);
  void StartLiveView();
  void StopLiveView(bool LVOff = true);
  void TakePhoto();
  void TakePhotoAsync();
  void TakePhotoShutter();
  void TakePhotoShutterAsync();
  void TakePhotoBulb(int bulbTime);
  void TakePhotoBulbAsync(int bulbTime);
  CameraFileEntry[] GetAllVolumes();
  CameraFileEntry GetAllEntries();
  CameraFileEntry[] GetAllImages();
  void FormatVolume(CameraFileEntry volume);
  void DownloadFiles(string folderpath, CameraFileEntry[] files);
  void DeleteFiles(CameraFileEntry[] files);
  void SetCapacity(int bytesPerSector, int numberOfFreeClusters);
  void UILock(bool lockState);
  CameraValue[] GetSettingsList(PropertyID propId);
  void SendCommand(CameraCommand command, int inParam = 0);
  void SendStatusCommand(CameraStatusCommand command, int inParam = 0);
  void StartFilming(bool PCLiveview);
  void StopFilming(bool saveFilm);
  void StopFilming(bool saveFilm, bool stopLiveView);
  void SetSetting(PropertyID propID, object value, int inParam = 0);
  void SetSetting(PropertyID propID, string value, int inParam = 0, int MAX = 32);
  void SetStructSetting<T>(PropertyID propID, T value, int inParam = 0) where T : struct;
  /// <summary>
  /// Each getter returns the property in one fixed type, so the caller picks the one that matches
  /// the property; inParam defaults to 0 throughout.
  /// </summary>
  bool GetBoolSetting(PropertyID propID, int inParam = 0);
  byte GetByteSetting(PropertyID propID, int inParam = 0);
  short GetInt16Setting(PropertyID propID, int inParam = 0);
  ushort GetUInt16Setting(PropertyID propID, int inParam = 0);
  uint GetUInt32Setting(PropertyID propID, int inParam = 0);
  int GetInt32Setting(PropertyID propID, int inParam = 0);
  string GetStringSetting(PropertyID propID, int inParam = 0);
  bool[] GetBoolArrSetting(PropertyID propID, int inParam = 0);
  short[] GetInt16ArrSetting(PropertyID propID, int inParam = 0);
  int[] GetInt32ArrSetting(PropertyID propID, int inParam = 0);
  byte[] GetByteArrSetting(PropertyID propID, int inParam = 0);
  uint[] GetUInt32ArrSetting(PropertyID propID, int inParam = 0);
  Rational[] GetRationalArrSetting(PropertyID propID, int inParam = 0);
  T GetStructSetting<T>(PropertyID propID, int inParam = 0) where T : struct;
  EvfOutputDevice GetEvf_OutputDevice();
}
