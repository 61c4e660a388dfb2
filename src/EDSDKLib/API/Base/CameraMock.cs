/*
 * Simulates a camera by loading image files from a folder into memory when it is built and
 * replaying them. A live-view loop raises LiveViewUpdated with one stored frame every 75 ms. It
 * cycles through the frames while the session stays open and its token is not cancelled. TakePhoto
 * raises DownloadReady with a random frame file's name, and DownloadFile then writes a randomly
 * chosen frame file's bytes under that name. OpenSession has to come before StartLiveView, because
 * the loop checks SessionOpen before each frame and stops once CloseSession clears it.
 */
using EOSDigital.API;
using EOSDigital.SDK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace EDSDKLib.API.Base
{
  public sealed class CameraMock : ICamera
  {
    #region Variables

    /// <summary>
    /// Frames held in memory for live view, in the same order as mockImageFiles, so one index names
    /// both. The list is static, so every instance shares it, and each constructor appends its own
    /// frames to it.
    /// </summary>
    private static List<MemoryStream> _mockImages = new List<MemoryStream>();
    public string DeviceName { get; } = "MockCamera";

    /// <summary>
    /// Controls the current live-view loop. StartLiveView replaces it and StopLiveView cancels it.
    /// </summary>
    private CancellationTokenSource _tokenSource = new CancellationTokenSource();
    private List<FileInfo> mockImageFiles = new List<FileInfo>();

    public CameraMock()
    {
      // The frame folder sits four levels above the working directory: from /a/b/c/d/e it resolves
      // to /a/CameraMockFrames. A working directory with fewer than four parents makes Parent null
      // and throws. A missing folder makes Directory.GetFiles throw, so construction fails. Each
      // file is read whole into memory once, here.
      DirectoryInfo dir = new DirectoryInfo(Directory.GetCurrentDirectory());
      string path = Path.Combine(dir.Parent.Parent.Parent.Parent.FullName, "CameraMockFrames");
      foreach (string file in Directory.GetFiles(path))
      {
        this.mockImageFiles.Add(new FileInfo(file));
        _mockImages.Add(new MemoryStream(File.ReadAllBytes(file)));
      }
    }

    #endregion Variables

    #region Events

    /// <summary>
    /// Only LiveViewUpdated and DownloadReady are raised by this class. The other events have no
    /// caller here.
    /// </summary>
    public event ProgressHandler ProgressChanged;

    public event LiveViewUpdate LiveViewUpdated;

    public event DownloadHandler DownloadReady;

    public event PropertyChangeHandler PropertyChanged;

    public event StateChangeHandler StateChanged;

    public event ObjectChangeHandler ObjectChanged;

    public event CameraUpdateHandler? CameraHasShutdown;

    public event CameraUpdateHandler? LiveViewStopped;

    #endregion Events

    #region Properties

    /// <summary>
    /// None of these getters is assigned here, so they read as zero, false or null.
    /// </summary>
    public nint Reference { get; }
    public long ID { get; }
    public bool SessionOpen { get; private set; } = false;
    public bool IsDisposed { get; }
    public string PortName { get; }
    public bool IsLiveViewOn { get; private set; }

    public bool IsRecordAvailable { get; }

    #endregion Properties

    #region Functions

    /// <summary>
    /// Only sets the flag, so calling it twice does no harm. Without it, the live-view loop exits
    /// before sending any frame.
    /// </summary>
    public void OpenSession()
    {
      if (!SessionOpen)
      {
        SessionOpen = true;
      }

      return;
    }

    public void DownloadFile(IDownloadInfo Info, string directory)
    {
      // Copies a randomly chosen frame file, which need not be the one whose name TakePhoto
      // reported. Any file of that name already in directory is replaced. With no frame files,
      // Random.Next(0) returns 0 and indexing the empty list throws ArgumentOutOfRangeException.
      File.WriteAllBytes(
            Path.Combine(directory, Info.FileName),
            File.ReadAllBytes(this.mockImageFiles[new Random().Next(this.mockImageFiles.Count)].FullName)
            );
      return;
    }

    public void StartLiveView()
    {
      // Index into both frame lists. With three files the frames go 0, 1, 2, 0, 1 and so on,
      // wrapping when the index reaches the file count.
      int frame = 0;
      // A fresh token source is created on each start so that a source cancelled by StopLiveView
      // cannot end the new loop at once. The old source is cancelled first, so a loop left running
      // by an earlier start ends. It is not disposed.
      this._tokenSource.Cancel();
      this._tokenSource = new CancellationTokenSource();
      this.IsLiveViewOn = true;
      CancellationToken token = this._tokenSource.Token;
      // The loop runs on a thread-pool thread, so LiveViewUpdated handlers are called off the
      // caller's thread. Passing the token to Task.Run only stops the task from starting if it is
      // already cancelled by then.
      Task.Run(async () =>
      {
        // The loop ends when StopLiveView cancels the token. It also ends when SessionOpen is
        // false, which CloseSession sets.
        while (this.SessionOpen && !token.IsCancellationRequested)
        {
          // The same MemoryStream objects are sent on every pass, so each is rewound first: a
          // handler that read it in the last round still gets the whole frame.
          _mockImages[frame].Position = 0;
          this.LiveViewUpdated?.Invoke(this, _mockImages[frame]);
          // A 75 ms pause gives about 13 frames a second, less whatever time the handlers take.
          await Task.Delay(75);
          frame++;
          if (frame == this.mockImageFiles.Count)
            frame = 0;
        }
      }, token);
      return;
    }

    /// <summary>
    /// LVOff is not read, so both values behave the same.
    /// </summary>
    public void StopLiveView(bool LVOff = true)
    {
      // Signals cancellation and clears IsLiveViewOn without waiting for the loop, so a frame that
      // is already running may still be raised after this call returns.
      this._tokenSource.Cancel();
      this.IsLiveViewOn = false;
      return;
    }

    public void TakePhoto()
    {
      Random rnd = new Random();
      // FileName is the file's name alone, so DownloadFile writes into its directory. Every file
      // can be picked, index 0 included.
      this.DownloadReady?.Invoke(this, new DownloadInfoMock { FileName = this.mockImageFiles[rnd.Next(this.mockImageFiles.Count)].Name ?? "" });
      return;
    }

    #endregion Functions

    /// <summary>
    /// Does not cancel the token. A running live-view loop sees SessionOpen as false at its next
    /// check, after the current 75 ms pause, and ends there without sending another frame.
    /// </summary>
    public void CloseSession()
    {
      SessionOpen = false;
      IsLiveViewOn = false;
      return;
    }

    public void Dispose()
    {
      throw new NotImplementedException();
    }

    public void TakePhotoAsync()
    {
      throw new NotImplementedException();
    }

    public void TakePhotoShutter()
    {
      throw new NotImplementedException();
    }

    public void TakePhotoShutterAsync()
    {
      throw new NotImplementedException();
    }

    public void TakePhotoBulb(int bulbTime)
    {
      throw new NotImplementedException();
    }

    public void TakePhotoBulbAsync(int bulbTime)
    {
      throw new NotImplementedException();
    }

    public Stream DownloadFile(IDownloadInfo Info)
    {
      throw new NotImplementedException();
    }

    public void CancelDownload(IDownloadInfo Info)
    {
      throw new NotImplementedException();
    }

    public CameraFileEntry[] GetAllVolumes()
    {
      throw new NotImplementedException();
    }

    public CameraFileEntry GetAllEntries()
    {
      throw new NotImplementedException();
    }

    public CameraFileEntry[] GetAllImages()
    {
      throw new NotImplementedException();
    }

    public void FormatVolume(CameraFileEntry volume)
    {
      throw new NotImplementedException();
    }

    public void DownloadFiles(string folderpath, CameraFileEntry[] files)
    {
      throw new NotImplementedException();
    }

    public void DeleteFiles(CameraFileEntry[] files)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Accepts the values and changes nothing.
    /// </summary>
    public void SetCapacity(int bytesPerSector, int numberOfFreeClusters)
    {
      return;
    }

    public void UILock(bool lockState)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Returns an empty array for every property, so callers are offered no values to choose from.
    /// </summary>
    public CameraValue[] GetSettingsList(PropertyID propId)
    {
      return new CameraValue[0];
    }

    public void SendCommand(CameraCommand command, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public void SendStatusCommand(CameraStatusCommand command, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public void StartFilming(bool PCLiveview)
    {
      throw new NotImplementedException();
    }

    public void StopFilming(bool saveFilm)
    {
      throw new NotImplementedException();
    }

    public void StopFilming(bool saveFilm, bool stopLiveView)
    {
      throw new NotImplementedException();
    }

    /// <summary>
    /// Ignores the value and returns without changing any state.
    /// </summary>
    public void SetSetting(PropertyID propID, object value, int inParam = 0)
    {
      return;
    }

    public void SetSetting(PropertyID propID, string value, int inParam = 0, int MAX = 32)
    {
      throw new NotImplementedException();
    }

    public void SetStructSetting<T>(PropertyID propID, T value, int inParam = 0) where T : struct
    {
      throw new NotImplementedException();
    }

    public bool GetBoolSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public byte GetByteSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public short GetInt16Setting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public ushort GetUInt16Setting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public uint GetUInt32Setting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public int GetInt32Setting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public string GetStringSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public bool[] GetBoolArrSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public short[] GetInt16ArrSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public int[] GetInt32ArrSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public byte[] GetByteArrSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public uint[] GetUInt32ArrSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public Rational[] GetRationalArrSetting(PropertyID propID, int inParam = 0)
    {
      throw new NotImplementedException();
    }

    public T GetStructSetting<T>(PropertyID propID, int inParam = 0) where T : struct
    {
      throw new NotImplementedException();
    }

    public EvfOutputDevice GetEvf_OutputDevice()
    {
      throw new NotImplementedException();
    }
  }
}
