/*
 * Contract for items with a URL, local path and slide index.
 */
namespace Rain.PPTalk
{
    public interface IUploadable
    {
        string URL { get; set; }
        string LocalPath { get; set; }
        int SlideIndex { get; set; }
        /// <summary>
        /// Export takes a path and reports its outcome as a bool.
        /// </summary>
        bool Export(string path);
    }
}
