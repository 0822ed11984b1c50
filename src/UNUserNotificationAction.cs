/// <summary>
/// Three action options, valued 0 to 2 in declared order.
/// </summary>
public enum UNUserNotificationAction
{
	UNNotificationActionOptionAuthenticationRequired,
	UNNotificationActionOptionDestructive,
	UNNotificationActionOptionForeground
}
