using System.Text;

namespace Bubbbbles.Net
{
    /// <summary>
    /// Helpers for the request body.
    /// </summary>
    public static class PackerWWW
    {
        /// <summary>
        /// The form's url-encoded UTF-8 bytes as text, for the log.
        /// </summary>
        public static string ToString(byte[] data)
        {
            return Encoding.UTF8.GetString(data);
        }
    }
}
