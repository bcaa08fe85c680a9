// Stand-in for VIDEOapi.cVideo, the video-recording library, which is not part of this program.
// The test form only declares a field of this type; no member is called.
namespace VIDEOapi
{
    public class cVideo
    {
    }
}
