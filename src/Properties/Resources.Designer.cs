namespace SUP.Properties
{
    /// <summary>
    /// Strongly typed access to the resources in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("SUP.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// The search button's icon.
        /// </summary>
        internal static global::System.Drawing.Bitmap BUSCAPEQ
        {
            get
            {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BUSCAPEQ");
            }
        }
    }
}
