namespace Solar
{
    /// <summary>
    /// The base of every stored class: LocalFilename is the preferences file that all of its
    /// properties read and write.
    /// </summary>
    public class Application_IO_DataStorage_Filename
    {
        public string LocalFilename { get; }

        public Application_IO_DataStorage_Filename(string LocalFilename)
        {
            this.LocalFilename = LocalFilename;
        }
    }
}
