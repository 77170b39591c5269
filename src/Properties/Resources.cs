using System.Drawing;

namespace ImportExperiment.Properties
{
    internal static class Resources
    {
        // The add-in's icon: Icon.png, embedded in the assembly (a blank placeholder).
        internal static Image Icon => Image.FromStream(typeof(Resources).Assembly.GetManifestResourceStream("ImportExperiment.Icon.png"));
    }
}
