using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;

public static class TempPathHelper
{
  private static Action<UpdateState> checkStateAction;

  /// <summary>
  /// Resolved once at type initialization; later temp-directory changes are not picked up.
  /// </summary>
  public static readonly string TempFilePath = Path.Combine(Path.GetTempPath(), StringLookup.Get(-1834274992));

  private static readonly HttpClient client = new HttpClient();

  /// <summary>
  /// The installer's address from the last answer that offered a newer version.
  /// </summary>
  private static string installerAddress;

  /// <summary>
  /// Raised with each state of a check, a download or an install, on the thread that runs it.
  /// </summary>
  public static event Action<UpdateState> StateChanged
  {
    add => checkStateAction += value;
    remove => checkStateAction -= value;
  }

  /// <summary>
  /// Checks the program's update address for a version newer than the program's, off the UI thread.
  /// </summary>
  public static void CheckForUpdates() => Task.Run(() => CheckForUpdates(Mibetix.Common.Wpf.Core.Configuration.Global.DownloadUrl, Mibetix.Common.Wpf.Core.Configuration.Global.Version));

  /// <summary>
  /// Reads the answer {"Version", "Installer"} at the address (a file, relative to the program
  /// folder, or an http(s) address): a version newer than the given one is UpdateAvailable, else
  /// AlreadyUpdated; a refusal for too many requests (HTTP 429) is ConnectionLimitReached, any
  /// other failure ServerFailure.
  /// </summary>
  public static void CheckForUpdates(string address, string version)
  {
    checkStateAction?.Invoke(UpdateState.Checking);
    UpdateState state;
    try
    {
      using JsonDocument answer = JsonDocument.Parse(Read(address));
      string available = answer.RootElement.GetProperty("Version").GetString();
      string installer = answer.RootElement.GetProperty("Installer").GetString();
      state = ParseVersion(available) > ParseVersion(version) ? UpdateState.UpdateAvailable : UpdateState.AlreadyUpdated;
      if (state == UpdateState.UpdateAvailable) installerAddress = installer;
    }
    catch (HttpRequestException e) when (e.StatusCode == HttpStatusCode.TooManyRequests)
    {
      state = UpdateState.ConnectionLimitReached;
    }
    catch (Exception)
    {
      state = UpdateState.ServerFailure;
    }
    checkStateAction?.Invoke(state);
  }

  /// <summary>
  /// Downloads the offered installer to TempFilePath and starts it; Installing then tells the
  /// program to exit, so the installer can replace it. A failure is ServerFailure.
  /// </summary>
  public static void InstallUpdate()
  {
    checkStateAction?.Invoke(UpdateState.Downloading);
    try
    {
      File.WriteAllBytes(TempFilePath, Read(installerAddress));
      ProcessLauncher.Open(TempFilePath);
    }
    catch (Exception)
    {
      checkStateAction?.Invoke(UpdateState.ServerFailure);
      return;
    }
    checkStateAction?.Invoke(UpdateState.Installing);
  }

  /// <summary>
  /// An http(s) address is downloaded; anything else is a file, a relative one in the program folder.
  /// </summary>
  private static byte[] Read(string address) =>
    Uri.TryCreate(address, UriKind.Absolute, out Uri uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
      ? client.GetByteArrayAsync(uri).GetAwaiter().GetResult()
      : File.ReadAllBytes(Path.Combine(System.AppContext.BaseDirectory, address));

  /// <summary>
  /// The program's version carries its build after a '+' (1.0.0+commit), which does not count.
  /// </summary>
  private static Version ParseVersion(string text) => Version.Parse(text.Split('+')[0]);
}
