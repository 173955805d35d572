/*
 * Disables compiler warnings for this file and holds compile-time constants: the app's name and
 * identifier, switches for crash reporting, analytics and remote logging with their keys, the API
 * base address, and map access settings.
 */
#pragma warning disable
namespace SyreTo
{
    public static class BuildConfig
    {
        public const string AppName = "SyreTo";
        public const string AppID = "app.syreto.android";
        public const string AppCenterSecret = "YOUR_APPCENTER_SECRET";
        public const string AppDisplayName = "SyreTo";
        public const bool AppCenterCrashLoggingEnabled = true;
        public const bool AppCenterAnalyticsEnabled = true;
        public const bool LogDNALoggingEnabled = true;
        public const string LogDNALoggingIngestionKey = "YOUR_LOGDNA_INGESTION_KEY";
        public const string APIBaseURL = "https://api.syreto.example";
        public const string MapBoxAccessToken = "YOUR_MAPBOX_ACCESS_TOKEN";
        public const string MapBoxStyleURL = "mapbox://styles/syreto/YOUR_MAPBOX_STYLE_ID";
    }
}
