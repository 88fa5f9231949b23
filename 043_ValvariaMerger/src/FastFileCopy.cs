/*
 * Copies one file to another path by streaming it through a single reused buffer; an existing
 * destination file is replaced, and both files are opened with FileShare.None for the whole copy.
 */
namespace Valvaria.Merger;

internal class FastFileCopy
{
    public static void CopyFile(string source, string destination)
    {
        // 2^19 = 524,288 bytes (512 KiB), used both as the read chunk size and as the buffer size
        // of both FileStreams.
        var bufferSize = (int)Math.Pow(2, 19);
        var buffer = new byte[bufferSize];
        using (var sourceStream = new FileStream(source, FileMode.Open, FileAccess.Read, FileShare.None, bufferSize))
        using (var reader = new BinaryReader(sourceStream))
        {
            using (var destinationStream =
                   new FileStream(destination, FileMode.Create, FileAccess.Write, FileShare.None, bufferSize))
            using (var writer = new BinaryWriter(destinationStream))
            {
                while (true)
                {
                    var num = reader.Read(buffer, 0, bufferSize);
                    // Read returns 0 only at end of stream; a shorter read is still written in
                    // full because num, not the buffer length, sets the write size.
                    if (num == 0)
                        break;
                    writer.Write(buffer, 0, num);
                }
            }
        }
    }
}
