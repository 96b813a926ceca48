namespace PhotoChemCAD.Properties
{
    /// <summary>
    /// Strongly typed access to the images in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new System.Resources.ResourceManager("PhotoChemCAD.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap button22
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("button22"); }
        }

        internal static System.Drawing.Bitmap flowcytometry
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("flowcytometry"); }
        }

        internal static System.Drawing.Bitmap gouterman
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gouterman"); }
        }
    }
}
