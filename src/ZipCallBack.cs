/*
 * Unzip callback that hands each finished entry straight to the base ZipUtility handler.
 */
using ICSharpCode.SharpZipLib.Zip;

public class ZipCallBack : ZipUtility.UnzipCallback
{
    public override void OnPostUnzip(ZipEntry _entry)
    {
        base.OnPostUnzip(_entry);
    }
}
