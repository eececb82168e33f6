/// <summary>
/// Prints a key read from a file beside the running assembly, named after it plus -meldeza-key,
/// once checked; exit code 0 means printed, 1 an exception, 2 arguments given, 3 a reparse point, 4
/// a bad size or content.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        try
        {
            if (args.Length != 0) return 2;

            var assemblyPath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            var keyPath = System.IO.Path.Combine(
                System.IO.Path.GetDirectoryName(assemblyPath),
                System.IO.Path.GetFileNameWithoutExtension(assemblyPath) + "-meldeza-key");

            // Refuses links; a missing file throws here and yields 1.
            if ((System.IO.File.GetAttributes(keyPath) & System.IO.FileAttributes.ReparsePoint) != 0)
                return 3;

            var fileInfo = new System.IO.FileInfo(keyPath);
            // Length counts bytes, before trimming.
            if (fileInfo.Length == 0 || fileInfo.Length > 512)
                return 4;

            var key = System.IO.File.ReadAllText(keyPath, System.Text.Encoding.UTF8).Trim();
            if (key.Length == 0)
                return 4;

            foreach (var ch in key)
            {
                if (char.IsWhiteSpace(ch) || char.IsControl(ch))
                    return 4;
            }

            // UTF-8 without a byte-order mark, so no prefix precedes the key.
            System.Console.OutputEncoding = new System.Text.UTF8Encoding(false);
            System.Console.Write(key);
            return 0;
        }
        catch
        {
            return 1;
        }
    }
}
