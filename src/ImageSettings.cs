/*
 * Image storage settings; the avatar size limit defaults to 5120 KB.
 */
namespace telmeRex.Services.Models
{
    public class ImageSettings
    {
        public string Path { get; set; }

        public long MaxKbAvatarSize { get; set; } = 5120;

        public string UrlPath { get; set; }
    }
}
