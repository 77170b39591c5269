/*
 * Decodes the add-in icon anew, on each read, from an image embedded in the assembly.
 */
using System.Drawing;

namespace ImportExperiment.Properties
{
    internal static class Resources
    {
        // Icon.png, a blank placeholder.
        internal static Image Icon => Image.FromStream(typeof(Resources).Assembly.GetManifestResourceStream("ImportExperiment.Icon.png"));
    }
}
