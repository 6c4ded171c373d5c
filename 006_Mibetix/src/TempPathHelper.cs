using System;
using System.IO;

public static class TempPathHelper
{
  private static Action<CheckState> checkStateAction;

  /// <summary>
  /// Resolved once at type initialization; later temp-directory changes are not picked up.
  /// </summary>
  public static readonly string TempFilePath = Path.Combine(Path.GetTempPath(), StringLookup.ala(-1834274992));
}
