/// <summary>
/// Tracking permission states; Unavailable is -1, so NotDetermined through Authorized take 0 to 3.
/// </summary>
public enum YandexAppMetricaRequestTrackingStatus
{
	Unavailable = -1,
	NotDetermined,
	Restricted,
	Denied,
	Authorized
}
