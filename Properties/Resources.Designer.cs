namespace MassFlash.Properties
{
    /// <summary>
    /// Strongly typed access to Resources.resx.
    /// </summary>
    internal class Resources
    {
        static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new System.Resources.ResourceManager("MassFlash.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// The picture at the left of the main window.
        /// </summary>
        internal static System.Drawing.Bitmap MassFlash
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("MassFlash"); }
        }
    }
}
