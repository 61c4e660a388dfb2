using EDSDKLib.API.Base;
using EOSDigital.API;
using System;
using System.Collections.Concurrent;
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
    Directory.CreateDirectory(Path.Combine(Root, "1", "2", "3", "4", "5"));
    Directory.CreateDirectory(Frames);
    for (int i = 1; i <= 3; i++)
      File.WriteAllBytes(Path.Combine(Frames, $"frame{i}.bin"), Enumerable.Repeat((byte)i, 10 * i).ToArray());
  }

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

  private static ICamera Camera() => new CanonAPIMock().GetCameraList().Single();

  private static ConcurrentQueue<byte[]> Record(ICamera camera)
  {
    var frames = new ConcurrentQueue<byte[]>();
    camera.LiveViewUpdated += (sender, img) => frames.Enqueue(((MemoryStream)img).ToArray());
    return frames;
  }

  [Fact]
  public void GetCameraListFindsTheMockCamera()
  {
    Assert.Equal("MockCamera", Camera().DeviceName);

    Directory.SetCurrentDirectory(Path.Combine(_frames.Root, "1", "2", "3", "4", "5"));
    Assert.Throws<DirectoryNotFoundException>(() => new CanonAPIMock().GetCameraList());
  }

  [Fact]
  public void OpenSessionOpensIt()
  {
    ICamera camera = Camera();
    camera.OpenSession();
    camera.OpenSession();
    Assert.True(camera.SessionOpen);
  }

  [Fact]
  public void LiveViewRaisesTheFramesInOrderUntilStopped()
  {
    ICamera closed = Camera();
    ConcurrentQueue<byte[]> none = Record(closed);
    closed.StartLiveView();
    ICamera camera = Camera();
    ConcurrentQueue<byte[]> frames = Record(camera);
    camera.OpenSession();
    camera.StartLiveView();
    Assert.True(SpinWait.SpinUntil(() => frames.Count >= 5, 5000));
    camera.StopLiveView();
    Thread.Sleep(150);
    int count = frames.Count;
    Thread.Sleep(300);
    Assert.Equal(count, frames.Count);
    byte[][] expected = _frames.FrameBytes();
    Assert.Equal(Enumerable.Range(0, 5).Select(i => expected[i % 3]), frames.Take(5));
    Assert.Empty(none);

    camera.StartLiveView();
    Assert.True(SpinWait.SpinUntil(() => frames.Count > count, 5000));
    camera.StopLiveView();
  }
}
