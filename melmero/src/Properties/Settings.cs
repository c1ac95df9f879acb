namespace melmero.Properties
{
    /// <summary>User settings of melmero: PassoArchi, the arc step of the shapefile export.</summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.UserScopedSetting]
        [System.Configuration.DefaultSettingValue("1")]
        public double PassoArchi
        {
            get { return (double)this["PassoArchi"]; }
            set { this["PassoArchi"] = value; }
        }
    }
}
