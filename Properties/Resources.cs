/*
 * Returns the default layout file embedded in the assembly as a byte array, read afresh from the
 * manifest resource stream on each access.
 */
using System.IO;

namespace dotNetStiEditor.Properties
{
    internal static class Resources
    {
        /// <summary>
        /// The default Layout.user.config, embedded as dotNetStiEditor.Layout.user.config.
        /// </summary>
        internal static byte[] Layout_user
        {
            get
            {
                // The name must match the embedded resource exactly; GetManifestResourceStream
                // returns null when no resource has that name.
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("dotNetStiEditor.Layout.user.config"))
                using (MemoryStream memory = new MemoryStream())
                {
                    stream.CopyTo(memory);
                    return memory.ToArray();
                }
            }
        }
    }
}
