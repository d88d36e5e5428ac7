namespace GloBalScript
{
    /// <summary>
    /// Fixed relative paths inside a courseware's common folder.
    /// </summary>
    public static class GlobalPath
    {
        /// <summary>
        /// The preprocess data file, appended to the common path.
        /// </summary>
        public static readonly string s_Path_DataPath = "/libConfig/PreProcessData.gmk";
    }
}
