/// <summary>
/// Two action behaviors: the default one and text input.
/// </summary>
public enum UIUserNotificationActionBehavior
{
	UIUserNotificationActionBehaviorDefault,
	UIUserNotificationActionBehaviorTextInput
}
