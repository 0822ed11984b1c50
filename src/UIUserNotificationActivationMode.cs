/// <summary>
/// Two activation modes: foreground is 0 and background is 1.
/// </summary>
public enum UIUserNotificationActivationMode
{
	UIUserNotificationActivationModeForeground,
	UIUserNotificationActivationModeBackground
}
