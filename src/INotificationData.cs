/*
 * Updates notification state and returns display text for each notification type.
 */
namespace Arithmagic
{
	public interface INotificationData
	{
		void Update(NotificationType type);
		string GetNotificationText(NotificationType type);
	}
}
