/*
 * Joins path parts with the platform directory separator, reusing one static StringBuilder that is
 * reset on each call.
 */
using System.IO;      // used for Path
using System.Text;

public static class PathExtensions
{
  private static readonly string separator = string.Empty + Path.DirectorySeparatorChar;
  private static StringBuilder builder = new StringBuilder();

  public static string Combine (params string[] parts)
  {
    builder.Length = 0;

    // A null or empty array yields an empty string, and separators already in the parts are not
    // merged.
    if (parts != null && parts.Length > 0)
    {
      builder.Append(parts[0]);
      for (int i = 1; i < parts.Length; ++i)
      {
        builder.Append(separator);
        builder.Append(parts[i]);
      }
    }

    return builder.ToString();
  }
}
