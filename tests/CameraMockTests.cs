/*
 * Tests the mock camera against a throwaway folder tree of known frame files, covering discovery,
 * sessions, photo downloads and live view. FramesFixture builds the tree once for the class. Each
 * test's constructor moves the working directory into that tree, where the mock looks for its
 * frames, and Dispose moves it back. Record and AssertNoMoreFrames collect frames raised on the
 * event thread and check that they have stopped.
 */
using EDSDKLib.API.Base;
using EOSDigital.API;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests;

/// <summary>
/// A temporary tree with a CameraMockFrames folder of frames with distinct bytes.
/// </summary>
public sealed class FramesFixture : IDisposable
{
  public string Root { get; } = Directory.CreateTempSubdirectory().FullName;
  public string Frames => Path.Combine(Root, "CameraMockFrames");

  public FramesFixture()
  {
    // The working directory is later set four and five levels below Root: at four the mock finds
    // CameraMockFrames, at five it throws DirectoryNotFoundException.
    Directory.CreateDirectory(Path.Combine(Root, "1", "2", "3", "4", "5"));
    Directory.CreateDirectory(Frames);
    // Frame i holds 10*i bytes of value i, so frame1 is 10 ones, frame2 is 20 twos and frame3 is
    // 30 threes, and no two compare equal.
    for (int i = 1; i <= 3; i++)
      File.WriteAllBytes(Path.Combine(Frames, $"frame{i}.bin"), Enumerable.Repeat((byte)i, 10 * i).ToArray());
  }

  /// <summary>
  /// The live view test expects the mock to cycle through the frames in this order.
  /// </summary>
  public byte[][] FrameBytes() => Directory.GetFiles(Frames).Select(File.ReadAllBytes).ToArray();

  public void Dispose() => Directory.Delete(Root, true);
}

// One class for every test that builds a camera: CameraMock's frame list is static and the
// working directory belongs to the process, so these tests must not run in parallel.
public sealed class CameraMockTests : IClassFixture<FramesFixture>, IDisposable
{
  private readonly FramesFixture _frames;
  private readonly string _startDirectory = Directory.GetCurrentDirectory();

  public CameraMockTests(FramesFixture frames)
  {
    _frames = frames;
    Directory.SetCurrentDirectory(Path.Combine(frames.Root, "1", "2", "3", "4"));
  }

  public void Dispose() => Directory.SetCurrentDirectory(_startDirectory);

  /// <summary>
  /// Single fails the test unless the mock reports exactly one camera.
  /// </summary>
  private static ICamera Camera() => new CanonAPIMock().GetCameraList().Single();

  private static ConcurrentQueue<byte[]> Record(ICamera camera)
  {
    var frames = new ConcurrentQueue<byte[]>();
    camera.LiveViewUpdated += (sender, img) =>
    {
      // Copying inside the handler gives the queue its own bytes, independent of img after the
      // handler returns.
      var frame = new MemoryStream();
      img.CopyTo(frame);
      frames.Enqueue(frame.ToArray());
    };
    return frames;
  }

  // Lets a frame that was already being raised finish, then checks that no other one comes.
  private static int AssertNoMoreFrames(ConcurrentQueue<byte[]> frames)
  {
    Thread.Sleep(150);
    int count = frames.Count;
    Thread.Sleep(300);
    Assert.Equal(count, frames.Count);
    return count;
  }

  [Fact]
  public void GetCameraListFindsTheMockCamera()
  {
    Assert.Equal("MockCamera", Camera().DeviceName);

    Directory.SetCurrentDirectory(Path.Combine(_frames.Root, "1", "2", "3", "4", "5"));
    Assert.Throws<DirectoryNotFoundException>(() => new CanonAPIMock().GetCameraList());
  }

  [Fact]
  public void OpenSessionOpensItAndCloseSessionClosesIt()
  {
    ICamera camera = Camera();
    camera.OpenSession();
    camera.OpenSession();
    Assert.True(camera.SessionOpen);

    ConcurrentQueue<byte[]> frames = Record(camera);
    camera.StartLiveView();
    Assert.True(SpinWait.SpinUntil(() => !frames.IsEmpty, 5000));
    camera.CloseSession();
    Assert.False(camera.SessionOpen);
    AssertNoMoreFrames(frames);
    camera.StopLiveView();
  }

  [Fact]
  public void TakePhotoDownloadsAFrameIntoTheGivenDirectory()
  {
    ICamera camera = Camera();
    byte[][] expected = _frames.FrameBytes();
    string photos = Directory.CreateDirectory(Path.Combine(_frames.Root, "photos")).FullName;
    string[] names = Directory.GetFiles(_frames.Frames).Select(Path.GetFileName).ToArray();
    var downloaded = new List<byte[]>();
    camera.DownloadReady += (sender, info) =>
    {
      Assert.Contains(info.FileName, names);
      sender.DownloadFile(info, photos);
      downloaded.Add(File.ReadAllBytes(Path.Combine(photos, info.FileName)));
    };
    // Each shot must download bytes equal to one of the frames, frame1 must appear among them, and
    // the source folder must stay unchanged.
    for (int i = 0; i < 40; i++)
      camera.TakePhoto();

    Assert.All(downloaded, photo => Assert.Contains(photo, expected));
    Assert.Contains(expected[0], downloaded);
    Assert.Equal(expected, _frames.FrameBytes());
  }

  [Fact]
  public void LiveViewRaisesTheFramesInOrderUntilStopped()
  {
    // A camera with no open session is started too, and its queue must stay empty.
    ICamera closed = Camera();
    ConcurrentQueue<byte[]> none = Record(closed);
    closed.StartLiveView();
    ICamera camera = Camera();
    ConcurrentQueue<byte[]> frames = Record(camera);
    camera.OpenSession();
    camera.StartLiveView();
    Assert.True(SpinWait.SpinUntil(() => frames.Count >= 5, 5000));
    camera.StopLiveView();
    int count = AssertNoMoreFrames(frames);
    byte[][] expected = _frames.FrameBytes();
    // With three frames, the first five must be frame1, frame2, frame3, frame1 and frame2, which
    // is indexes 0 to 4 taken modulo 3.
    Assert.Equal(Enumerable.Range(0, 5).Select(i => expected[i % 3]), frames.Take(5));
    Assert.Empty(none);

    // Live view must start again after a stop, raising frames beyond the earlier count.
    camera.StartLiveView();
    Assert.True(SpinWait.SpinUntil(() => frames.Count > count, 5000));
    camera.StopLiveView();
  }
}
