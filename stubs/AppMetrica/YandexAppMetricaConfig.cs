// Stand-in for the AppMetrica analytics plug-in: the configuration type its callback receives.
public struct YandexAppMetricaConfig
{
}
