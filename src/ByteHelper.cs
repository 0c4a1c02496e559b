/*
 * These extension methods render bytes as hex, one formatted byte after another. The default is
 * "X2", so {0x0A, 0xFF} gives "0AFF".
 */
using System.Text;

public static class ByteHelper
{
    public static string ToHex(this byte[] bytes)
    {
        return ToHex(bytes, "X2");
    }

    public static string ToHex(this byte[] bytes, string format)
    {
        StringBuilder stringBuilder = new StringBuilder();
        foreach (byte b in bytes)
        {
            stringBuilder.Append(b.ToString(format));
        }
        return stringBuilder.ToString();
    }
}
