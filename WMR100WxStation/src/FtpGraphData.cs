namespace WMR100WxStation {
    /// <summary>
    /// File names and titles of the graphs rendered for FTP upload, in the same order.
    /// </summary>
    public struct FtpGraphData {
        public string[] Filenames;
        public string[] Titles;

        public FtpGraphData(FtpGraphData Other) {
            Filenames = (Other.Filenames == null ? null : (string[])Other.Filenames.Clone());
            Titles = (Other.Titles == null ? null : (string[])Other.Titles.Clone());
        }
    }
}
