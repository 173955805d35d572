namespace SyreTo.Models.Data
{
    /// <summary>
    /// (Singleton) Device Manager.
    /// </summary>
    public class DeviceManager
    {
        /// <summary>
        /// The singleton instance
        /// </summary>
        private  static DeviceManager _instance;

        /// <summary>
        /// Gets or sets the device configuration.
        /// </summary>
        /// <value>The device configuration.</value>
        public Device DeviceConfiguration { get; set; }

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <returns>The instance.</returns>
        public static DeviceManager Instance()
        {
            // The instance is created lazily without locking, so it is only one-per-process when
            // first reached from a single thread.
            if (_instance == null)
            {
                _instance = new DeviceManager();
            }

            return _instance;
        }

        /// <summary>
        /// Prevent direct creation of this object.
        /// </summary>
        DeviceManager()
        {
            // The starting configuration is a fresh Device for this install: Android platform,
            // with every flag false.
            this.DeviceConfiguration = new Device() { };
        }
    }
}
