/*
 * Debug logging entry point whose method discards every message.
 */
namespace WelbeBex.Uploader
{
    public static class Logger
    {
        public static void Debug(string message)
        {
        }
    }
}
